/*
 * Fetches a shop's sender addresses from its marketplace and passes them to the DAO for insertion.
 * DownloadDelevery looks the shop up by id in ToolServer.ShopData and picks one of three
 * marketplace clients by the shop's Sysid. It maps each returned address into a
 * Bill_deliveryAddress carrying the shop id, then hands the whole list to InsertDeliveryAddresses
 * in one call. All three branches build the same entity shape, but each reads different field
 * names from its SDK's address type.
 */
using System.Collections.Generic;
using Ixvonex.Api.Domain;
using Ixvonex.Api.Request;
using Ixvonex.Api.Response;
using Open.Paipai.Request;
using Open.Paipai.Response;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IDao;
using jalrero.OrderSaleCount.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Top.Api.Domain;
using Top.Api.Request;
using Top.Api.Response;
using AddressResult = Top.Api.Domain.AddressResult;

namespace jalrero.OrderSaleCount.Service
{
    /// <summary>
    /// Downloads a shop's sender addresses from its marketplace and stores them. Which API is used
    /// depends on the shop's Sysid: 1 uses the Taobao TOP SDK, 2 uses the Paipai SDK and 7 uses the
    /// DalreTro.
    /// </summary>
    public class DownloadDeleveryByShopService : IDownloadDeleveryByShopService, IServiceBase
    {
        /// <summary>
        /// Receives the built address list; assigned once in the constructor.
        /// </summary>
        private readonly IDownloadDeleveryByShopDao _downloadDeleveryByShopDao;

        public DownloadDeleveryByShopService(IDownloadDeleveryByShopDao downloadDeleveryByShopDao)
        {
            _downloadDeleveryByShopDao = downloadDeleveryByShopDao;
        }

        /// <summary>
        /// Builds the list for one shop and always ends with a call to InsertDeliveryAddresses.
        /// This happens even when the shop is not found or its Sysid matches no branch, and in
        /// those cases the list passed is empty.
        /// </summary>
        public void DownloadDelevery(int shopId)
        {
            Sys_shop shop = ToolServer.ShopData.GetShopById(shopId);
            List<Bill_deliveryAddress> deliveryList = new List<Bill_deliveryAddress>();
            if (shop != null)
            {
                if (shop.Sysid == 1)
                {
                    LogisticsAddressSearchRequest request = new LogisticsAddressSearchRequest();
                    LogisticsAddressSearchResponse rsp = ToolServer.Taobao.Trade.SearchLogisticsAddress(request, shop.Id);
                    // Both the response and its Addresses list are null-checked, so a search that
                    // returns nothing adds no entities.
                    if (rsp != null)
                    {
                        List<AddressResult> list = rsp.Addresses;
                        if (list != null)
                        {
                            foreach (AddressResult address in list)
                            {
                                // Every entity gets Isdefault false, the marketplace contact id as
                                // a string in Addressonlinekey, and the local time of the download
                                // as Modifytime. The contact name goes into both Contact and
                                // Deliveryname, and only this branch also fills Companyname and
                                // Remark.
                                deliveryList.Add(new Bill_deliveryAddress()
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
                    GetWuliuAddressResponse rsp = ToolServer.Paipai.Deal.GetWuliuAddress(request, shop.Id);
                    List<Open.Paipai.Response.Address> list = rsp.AddressList;
                    if (list != null)
                    {
                        foreach (Open.Paipai.Response.Address address in list)
                        {
                            // Uses the same mapping rules as the TOP branch, with the Paipai
                            // AddressId as the online key; Companyname and Remark stay unset.
                            deliveryList.Add(new Bill_deliveryAddress()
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
                    // This branch sends a freight send-goods address list request through
                    // ToolServer.Ixvonex.Order.
                    TradeFreightSendGoodsAddressListGetRequest req = new TradeFreightSendGoodsAddressListGetRequest();
                    // Names the fields the API should return; the mapping below reads contactName,
                    // location, address, postcode, telephone, mobilephone and deliveryAddressId
                    // from the result.
                    req.ReturnFields = "deliveryAddressId,updateTime,isCommonUse,contactName,location,address,postcode,telephone,mobilephone";
                    TradeFreightSendGoodsAddressListGetResponse response = ToolServer.Ixvonex.Order.GetTradeFreightSendGoodsAddressList(req, shop.Id);
                    // The address list is taken from the first entry of the response's Responses
                    // collection, nested two Result levels deep.
                    List<TradeFreightSendGoodsAddress> list = response.Responses[0].Result.Result.AddressList;
                    if (list != null)
                    {
                        foreach (TradeFreightSendGoodsAddress address in list)
                        {
                            // Location holds province, city and district in one comma-separated
                            // string; for example "A,B,C" gives Province A, City B and District C.
                            var loca = address.Location.Split(',');
                            deliveryList.Add(new Bill_deliveryAddress()
                                {
                                    Shopid = shop.Id,
                                    Contact = address.ContactName,
                                    Province = loca[0],
                                    City = loca[1],
                                    District = loca[2],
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
            // Sits outside the shop null check, so it is reached on every call.
            _downloadDeleveryByShopDao.InsertDeliveryAddresses(deliveryList);
        }
    }
}
