/*
 * Downloads a shop's sender addresses from its platform API and saves them locally.
 * DownloadDelevery looks the shop up by id and picks the API by Sysid: 1 uses ToolServer.Taobao, 2
 * uses ToolServer.Paipai and 7 uses ToolServer.Ixvonex. It maps each returned address onto a
 * Bill_deliveryAddress for that shop and passes the whole list to the DAO in one call. An unknown
 * shop or any other Sysid leaves the list empty, and that empty list is still passed on.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using jalrero.DDDDOrderPrint.IService;
using jalrero.DDDDOrderPrint.IDao;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using jalrero.DDDDOrderPrint.DbEntity;
using Top.Api.Response;
using Open.Paipai.Response;
using Ixvonex.Api.Response;
using Top.Api.Domain;
using Open.Paipai.Request;
using Renrafen.CommonUtil;

namespace jalrero.DDDDOrderPrint.Service
{
    public class DownloadDeleveryByShopService : IDownloadDeleveryByShopService, IServiceBase
    {
        #region 构造
        private readonly IDownloadDeleveryByShopDao _downloadDeleveryByShopDao;

        public DownloadDeleveryByShopService(IDownloadDeleveryByShopDao downloadDeleveryByShopDao)
        {
            _downloadDeleveryByShopDao = downloadDeleveryByShopDao;
        }

        #endregion

        /// <summary>
        /// 下载发件地址
        /// </summary>
        public void DownloadDelevery(int shopId)
        {
            // A null shop skips every API call.
            Sys_shop shop = ToolServer.ShopData.GetShopById(shopId);
            List<Bill_deliveryAddress> deliveryAddresss = new List<Bill_deliveryAddress>();
            if (shop != null)
            {
                if (shop.Sysid == 1)
                {
                    Top.Api.Request.LogisticsAddressSearchRequest request = new Top.Api.Request.LogisticsAddressSearchRequest();
                    LogisticsAddressSearchResponse result = ToolServer.Taobao.Trade.SearchLogisticsAddress(request, shop.Id);
                    // A null response adds nothing for this shop.
                    if (result != null)
                    {
                        List<AddressResult> addressResults = result.Addresses;
                        if (addressResults != null)
                        {
                            foreach (AddressResult address in addressResults)
                            {
                                // In every branch, each address is stored as not default and
                                // stamped with the local time. The platform's address or contact
                                // id becomes Addressonlinekey, and the contact name fills both
                                // Contact and Deliveryname.
                                deliveryAddresss.Add(new Bill_deliveryAddress()
                                {
                                    Shopid = shop.Id,
                                    Contact = address.ContactName,
                                    Province = address.Province,
                                    City = address.City,
                                    District = address.Country,
                                    Streetaddress = address.Addr,
                                    Zip = address.ZipCode,
                                    Telephone = address.Phone,
                                    Mobile = address.MobilePhone,
                                    Companyname = address.SellerCompany,
                                    Isdefault = false,
                                    Remark = address.Memo,
                                    Addressonlinekey = DataConvert.ToString(address.ContactId),
                                    Modifytime = System.DateTime.Now,
                                    Deliveryname = address.ContactName
                                });
                            }
                        }
                    }
                }
                else if (shop.Sysid == 2)
                {

                    GetWuliuAddressRequest request = new GetWuliuAddressRequest("0");
                    GetWuliuAddressResponse result = ToolServer.Paipai.Deal.GetWuliuAddress(request, shop.Id);
                    List<Open.Paipai.Response.Address> addressResults = result.AddressList;
                    // A null AddressList adds nothing.
                    if (addressResults != null)
                    {
                        foreach (Open.Paipai.Response.Address address in addressResults)
                        {
                            // Company name and remark are not filled for this platform.
                            deliveryAddresss.Add(new Bill_deliveryAddress()
                            {
                                Shopid = shop.Id,

                                Contact = address.Sname,
                                Province = address.ProvinceName,
                                City = address.CityName,
                                District = address.DistrictName,
                                Streetaddress = address.DetailAddress,
                                Zip = address.Postcode,
                                Telephone = address.Telephone,
                                Mobile = address.Mobile,
                                Isdefault = false,
                                Addressonlinekey = DataConvert.ToString(address.AddressId),
                                Modifytime = System.DateTime.Now,
                                Deliveryname = address.Sname
                            });
                        }
                    }
                }
                else if (shop.Sysid == 7)
                {

                    Ixvonex.Api.Request.TradeFreightSendGoodsAddressListGetRequest request = new Ixvonex.Api.Request.TradeFreightSendGoodsAddressListGetRequest();
                    // Requests only the fields that the mapping below reads.
                    request.ReturnFields = "deliveryAddressId,updateTime,isCommonUse,contactName,location,address,postcode,telephone,mobilephone";
                    TradeFreightSendGoodsAddressListGetResponse result = ToolServer.Ixvonex.Order.GetTradeFreightSendGoodsAddressList(request, shop.Id);
                    // Assumes the Ixvonex response holds at least one entry.
                    List<Ixvonex.Api.Domain.TradeFreightSendGoodsAddress> addressResults = result.Responses[0].Result.Result.AddressList;
                    if (addressResults != null)
                    {
                        foreach (Ixvonex.Api.Domain.TradeFreightSendGoodsAddress address in addressResults)
                        {
                            // Location is expected as "province,city,district". Missing parts
                            // are left empty.
                            string[] provinces = (address.Location ?? string.Empty).Split(',');
                            // For a Location of "P,C" the split yields two parts, so Province is
                            // P, City is C and District is empty. A null Location becomes one
                            // empty part.
                            deliveryAddresss.Add(new Bill_deliveryAddress()
                            {
                                Shopid = shop.Id,
                                Contact = address.ContactName,
                                Province = provinces[0],
                                City = provinces.Length > 1 ? provinces[1] : string.Empty,
                                District = provinces.Length > 2 ? provinces[2] : string.Empty,
                                Streetaddress = address.Address,
                                Zip = address.Postcode,
                                Telephone = address.Telephone,
                                Mobile = address.Mobilephone,
                                Isdefault = false,
                                Addressonlinekey = DataConvert.ToString(address.DeliveryAddressId),
                                Modifytime = System.DateTime.Now,
                                Deliveryname = address.ContactName
                            });
                        }
                    }
                }
            }
            // Reached on every path, including when no address was found.
            _downloadDeleveryByShopDao.InsertDeliveryAddresses(deliveryAddresss);
        }
    }
}
