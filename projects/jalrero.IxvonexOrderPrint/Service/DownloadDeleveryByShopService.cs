/*
 * Downloads a shop's sender addresses from the online platform chosen by the shop's Sysid, maps
 * them into Bill_deliveryAddress rows and passes the whole list to the DAO for insertion. Sysid 1
 * uses the Top.Api logistics address search, 2 uses the Paipai GetWuliuAddress call, and 7 uses
 * the Ixvonex send-goods address list. In the Ixvonex branch each row's city and district names
 * are then matched against local district data. Every row is marked non-default, stamped with
 * DateTime.Now and keyed by the platform's address id in Addressonlinekey.
 */
using System;
using System.Collections.Generic;

using jalrero.IxvonexOrderPrint.IDao;
using jalrero.IxvonexOrderPrint.IService;
using jalrero.IxvonexOrderPrint.DbEntity;
using Renrafen.ToolBox.DbEntity;

using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

using Top.Api;
using Top.Api.Request;
using Top.Api.Response;
using Top.Api.Domain;

using DalreTro.Request;
using DalreTro.Response;


namespace jalrero.IxvonexOrderPrint.Service
{
    public class DownloadDeleveryByShopService : IDownloadDeleveryByShopService, IServiceBase
    {
        private readonly IDownloadDeleveryByShopDao _downloadDeleveryByShopDao;

        public DownloadDeleveryByShopService(IDownloadDeleveryByShopDao downloadDeleveryByShopDao)
        {
            _downloadDeleveryByShopDao = downloadDeleveryByShopDao;
        }

        /// <summary>
        /// The result list starts empty and is always handed to InsertDeliveryAddresses. If the
        /// shop is not found, or its Sysid is not 1, 2 or 7, the DAO receives an empty list.
        /// </summary>
        public void DownloadDelevery(int shopId)
        {
            Sys_shop shop = ToolServer.ShopData.GetShopById(shopId);
            List<Bill_deliveryAddress> result = new List<Bill_deliveryAddress>();

            if (shop != null)
            {
                if (shop.Sysid == 1)
                {
                    LogisticsAddressSearchRequest request = new LogisticsAddressSearchRequest();
                    // The request is sent with no fields set, and the shop id selects which shop's
                    // credentials the call uses.
                    LogisticsAddressSearchResponse response = ToolServer.Taobao.Trade.SearchLogisticsAddress(request, shop.Id);
                    if (response != null)
                    {
                        IList<AddressResult> addResults = response.Addresses;
                        if (addResults != null)
                        {
                            foreach (AddressResult addResult in addResults)
                            {
                                // Country from the Top response fills District, and ContactName
                                // fills both Contact and Deliveryname. The numeric ContactId is
                                // turned into a string for Addressonlinekey.
                                result.Add(new Bill_deliveryAddress
                                {
                                    Shopid = shop.Id,
                                    Contact = addResult.ContactName,
                                    Province = addResult.Province,
                                    City = addResult.City,
                                    District = addResult.Country,
                                    Streetaddress = addResult.Addr,
                                    Zip = addResult.ZipCode,
                                    Telephone = addResult.Phone,
                                    Mobile = addResult.MobilePhone,
                                    Companyname = addResult.SellerCompany,
                                    Isdefault = false,
                                    Remark = addResult.Memo,
                                    Addressonlinekey = DataConvert.ToString(addResult.ContactId),
                                    Modifytime = DateTime.Now,
                                    Deliveryname = addResult.ContactName
                                });
                            }
                        }
                    }
                }
                else if (shop.Sysid == 2)
                {
                    var getWuliuAddressRequest = new Open.Paipai.Request.GetWuliuAddressRequest("0");
                    var result2 = ToolServer.Paipai.Deal.GetWuliuAddress(getWuliuAddressRequest, shop.Id);

                    // If AddressList is null, the loop is skipped and nothing is added for this
                    // shop.
                    var AddressResults = result2.AddressList;
                    if (AddressResults != null)
                    {
                        foreach (var result2Result in AddressResults)
                        {
                            // Paipai rows leave Companyname and Remark unset, because these fields
                            // are not mapped from the Paipai result.
                            result.Add(new Bill_deliveryAddress
                            {
                                Shopid = shop.Id,
                                Contact = result2Result.Sname,
                                Province = result2Result.ProvinceName,
                                City = result2Result.CityName,
                                District = result2Result.DistrictName,
                                Streetaddress = result2Result.DetailAddress,
                                Zip = result2Result.Postcode,
                                Telephone = result2Result.Telephone,
                                Mobile = result2Result.Mobile,

                                Isdefault = false,
                                Addressonlinekey = DataConvert.ToString(result2Result.AddressId),
                                Modifytime = DateTime.Now,
                                Deliveryname = result2Result.Sname
                            });
                        }
                    }
                }
                else if (shop.Sysid == 7)
                {

                    var ixvonexLogisticsMySendGoodsAddressListGetRequest = new ixvonexLogisticsMySendGoodsAddressListGetRequest();
                    var ixvonexLogisticsMySendGoodsAddressListGetResponse = ToolServer.Ixvonex.Order.ixvonexLogisticsMySendGoodsAddressListGet(ixvonexLogisticsMySendGoodsAddressListGetRequest, shop.Id);

                    // Only the first entry of Responses is used. The branch proceeds only when
                    // that entry has a non-null result list with at least one address.
                    if (ixvonexLogisticsMySendGoodsAddressListGetResponse != null && ixvonexLogisticsMySendGoodsAddressListGetResponse.Responses.Count > 0 &&
                        ixvonexLogisticsMySendGoodsAddressListGetResponse.Responses[0].Result != null && ixvonexLogisticsMySendGoodsAddressListGetResponse.Responses[0].Result.result != null
                        && ixvonexLogisticsMySendGoodsAddressListGetResponse.Responses[0].Result.result.Count > 0)
                    {
                        IList<MySendGoodsAddressDetail> mySendGoodsAddressDetails = ixvonexLogisticsMySendGoodsAddressListGetResponse.Responses[0].Result.result;
                        if (mySendGoodsAddressDetails != null)
                        {
                            foreach (var addDetail in mySendGoodsAddressDetails)
                            {
                                // Only this branch sets SynchState to 0. The platform id string
                                // goes into Addressonlinekey as it is, without conversion.
                                var addressEntity = new Bill_deliveryAddress()
                                {
                                    Shopid = shop.Id,
                                    Contact = addDetail.sendGoodsContactor,
                                    Streetaddress = addDetail.addressName,
                                    Telephone = addDetail.phone,
                                    Mobile = addDetail.mobile,
                                    Isdefault = false,
                                    Addressonlinekey = addDetail.id,
                                    Modifytime = DateTime.Now,
                                    Deliveryname = addDetail.sendGoodsContactor,
                                    SynchState = 0,
                                    Province = addDetail.provinceName,
                                    City = addDetail.cityName,
                                    District = addDetail.areaName
                                };
                                // Looks up the downloaded city name in local district data, both
                                // as a city record and as the parent of child districts, so the
                                // platform's names can be replaced with local ones.
                                Sys_sysDistrict city = ToolServer.BaseData.GetDistrictByName(1, addressEntity.City);

                                IList<Sys_sysDistrict> district = ToolServer.BaseData.GetDistrictByParentName(1, addressEntity.City);
                                // Names are normalized only when both lookups return non-null. An
                                // empty child list just leaves the loop below with nothing to do.
                                if (city != null && district != null && district.Count >= 0)
                                {
                                    foreach (Sys_sysDistrict di in district)
                                    {
                                        // The names match when either one contains the other. For
                                        // example, a downloaded "Haidian" matches a local "Haidian
                                        // District". The loop does not stop at the first match, so
                                        // the last matching district wins. When nothing matches,
                                        // the raw downloaded names are kept.
                                        if (!string.IsNullOrEmpty(addressEntity.District) &&
                                            (di.District.IndexOf(addressEntity.District) >= 0 ||
                                            (addressEntity.District).IndexOf(di.District) >= 0))
                                        {
                                            addressEntity.District = di.District;
                                            addressEntity.City = city.District;
                                            // Province is taken from the city record's Parent
                                            // field, not from the downloaded provinceName.
                                            addressEntity.Province = city.Parent;

                                        }
                                    }
                                }
                                result.Add(addressEntity);
                            }
                        }
                    }
                }
            }

            // Inserts the collected rows in one call, even when the list is empty.
            _downloadDeleveryByShopDao.InsertDeliveryAddresses(result);

        }
    }
}
