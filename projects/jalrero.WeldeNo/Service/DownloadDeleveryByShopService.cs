// DownloadDeleveryByShopService: no part of this tool holds it; written after the order query tool's DownloadDeleveryByShopService
// (projects/jalrero.OrderSaleQuery/Service/DownloadDeleveryByShopService.cs), in this tool's namespace, on this tool's dao (part 115).
using System;
using System.Collections.Generic;
using Jalrero.OrderCommon.LogisticsTmp;
using jalrero.WeldeNo.DbEntity;
using jalrero.WeldeNo.IDao;
using jalrero.WeldeNo.IService;
using jalrero.WeldeNo.Service;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.DataUtil.SqlID;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using Top.Api.Request;
using Top.Api.Response;
using AddressResult = Top.Api.Domain.AddressResult;
using Top.Api.Domain;
using Open.Paipai.Response;
using Open.Paipai.Request;
using Ixvonex.Api.Request;
using Ixvonex.Api.Response;
using Ixvonex.Api.Domain;

namespace jalrero.WeldeNo.Service
{
    /// <summary>
    /// Downloads a shop's sender addresses from its marketplace and stores them. Sysid 1, 2 and 7
    /// are handled; others store an empty list.
    /// </summary>
    public class DownloadDeleveryByShopService : IDownloadDeleveryByShopService, IServiceBase
    {
        private readonly IDownloadDeleveryByShopDao _downloadDeleveryByShopDao;

        public DownloadDeleveryByShopService(IDownloadDeleveryByShopDao downloadDeleveryByShopDao)
        {
            _downloadDeleveryByShopDao = downloadDeleveryByShopDao;
        }

        /// <summary>
        /// 下载发货地址
        /// </summary>
        /// <param name="shopId"></param>
        public void DownloadDelevery(int shopId)
        {
            Sys_shop shop = ToolServer.ShopData.GetShopById(shopId);
            List<Bill_deliveryAddress> listAddress = new List<Bill_deliveryAddress>();
            if (shop != null)
            {
                //淘宝
                if (shop.Sysid == 1)
                {
                    LogisticsAddressSearchRequest request = new LogisticsAddressSearchRequest();
                    LogisticsAddressSearchResponse response = ToolServer.Taobao.Trade.SearchLogisticsAddress(request, shop.Id);
                    if (response != null)
                    {
                        List<AddressResult> listResult = response.Addresses;
                        if (listResult != null)
                        {
                            foreach (AddressResult result in listResult)
                            {
                                listAddress.Add(new Bill_deliveryAddress
                                {
                                    Shopid = shop.Id,
                                    Contact = result.ContactName,
                                    Province = result.Province,
                                    City = result.City,
                                    District = result.Country,
                                    Streetaddress = result.Addr,
                                    Zip = result.ZipCode,
                                    Telephone = result.Phone,
                                    Mobile = result.MobilePhone,
                                    Companyname = result.SellerCompany,
                                    Isdefault = false,
                                    Remark = result.Memo,
                                    Addressonlinekey = DataConvert.ToString(result.ContactId),
                                    Modifytime = DateTime.Now,
                                    Deliveryname = result.ContactName
                                });
                            }
                        }
                    }
                }
                //拍拍
                else if (shop.Sysid == 2)
                {
                    GetWuliuAddressRequest request = new GetWuliuAddressRequest("0");
                    GetWuliuAddressResponse response = ToolServer.Paipai.Deal.GetWuliuAddress(request, shop.Id);
                    List<Open.Paipai.Response.Address> listAddress2 = response.AddressList;
                    if (listAddress2 != null)
                    {
                        foreach (Open.Paipai.Response.Address result in listAddress2)
                        {
                            listAddress.Add(new Bill_deliveryAddress
                            {
                                Shopid = shop.Id,
                                Contact = result.Sname,
                                Province = result.ProvinceName,
                                City = result.CityName,
                                District = result.DistrictName,
                                Streetaddress = result.DetailAddress,
                                Zip = result.Postcode,
                                Telephone = result.Telephone,
                                Mobile = result.Mobile,
                                Isdefault = false,
                                Addressonlinekey = DataConvert.ToString(result.AddressId),
                                Modifytime = DateTime.Now,
                                Deliveryname = result.Sname
                            });
                        }
                    }
                }
                //阿里巴巴
                else if (shop.Sysid == 7)
                {
                    TradeFreightSendGoodsAddressListGetRequest request = new TradeFreightSendGoodsAddressListGetRequest();
                    request.ReturnFields = "deliveryAddressId,updateTime,isCommonUse,contactName,location,address,postcode,telephone,mobilephone";
                    TradeFreightSendGoodsAddressListGetResponse response = ToolServer.Ixvonex.Order.GetTradeFreightSendGoodsAddressList(request, shop.Id);
                    // Assumes the response holds at least one entry with a nested result;
                    // otherwise this throws.
                    List<TradeFreightSendGoodsAddress> listAddressGoods = response.Responses[0].Result.Result.AddressList;
                    if (listAddressGoods != null)
                    {
                        foreach (TradeFreightSendGoodsAddress result in listAddressGoods)
                        {
                            // Location is expected as province,city,district; fewer than three
                            // parts throws IndexOutOfRangeException.
                            String[] temp = result.Location.Split(',');
                            listAddress.Add(new Bill_deliveryAddress
                            {
                                Shopid = shop.Id,
                                Contact = result.ContactName,
                                Province = temp[0],
                                City = temp[1],
                                District = temp[2],
                                Streetaddress = result.Address,
                                Zip = result.Postcode,
                                Telephone = result.Telephone,
                                Mobile = result.Mobilephone,
                                Isdefault = false,
                                Addressonlinekey = DataConvert.ToString(result.DeliveryAddressId),
                                Modifytime = DateTime.Now,
                                Deliveryname = result.ContactName
                            });
                        }
                    }
                }
            }
            // Called even when the shop is missing or nothing was downloaded, then with an empty
            // list.
            _downloadDeleveryByShopDao.InsertDeliveryAddresses(listAddress);
        }
    }
}
