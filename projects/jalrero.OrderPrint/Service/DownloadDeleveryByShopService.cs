/*
 * Downloads one shop's delivery addresses from its online platform and saves them through the
 * injected DAO. The shop is looked up by id. Sysid 1 uses the Taobao logistics address search and
 * Sysid 2 the Paipai address call, and each remote address becomes a Bill_deliveryAddress tagged
 * with the shop id. The DAO insert runs once at the end with the whole list, which is empty when
 * the shop is missing, has another Sysid, or returns no addresses.
 */
using System;
using System.Collections.Generic;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IService;
using jalrero.OrderPrint.IDao;

using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using static Renrafen.ToolBox.Tool.ToolServer;
using Top.Api.Request;
using Top.Api.Domain;
using Top.Api.Response;
using Renrafen.CommonUtil;


namespace jalrero.OrderPrint.Service
{
    public class DownloadDeleveryByShopService : IDownloadDeleveryByShopService, IServiceBase
    {
       private readonly IDownloadDeleveryByShopDao _downloadDeleveryByShopDao;

        public DownloadDeleveryByShopService(IDownloadDeleveryByShopDao downloadDeleveryByShopDao)
        { _downloadDeleveryByShopDao = downloadDeleveryByShopDao;
        
        }


        /// <summary>
        /// 下载特定店铺的地址库
        /// </summary>
        /// <param name="shopId"></param>
        public void DownloadDelevery(int shopId)
        {
            //根据shopid 获取 淘宝的地址库
            //Sysid 得到系统类型

            Sys_shop shop =  ShopData.GetShopById(shopId);
            // Filled by whichever platform branch runs and handed to the DAO in a single call; it
            // stays empty on every path that adds nothing.
            List<Bill_deliveryAddress> list = new List<Bill_deliveryAddress>();
            if (shop != null)
            {
                if (shop.Sysid == 1)
                {


                    // The request is sent with no properties set, and shop.Id is passed separately
                    // to the call.
                    LogisticsAddressSearchRequest request = new LogisticsAddressSearchRequest();

                    LogisticsAddressSearchResponse response = Taobao.Trade.SearchLogisticsAddress(request, shop.Id);
                    // A null response or a null Addresses list skips the mapping and leaves the
                    // list empty.
                    if (response != null)
                    {

                        List<AddressResult> ls = response.Addresses;
                        if (ls != null)
                        {
                            foreach (AddressResult addressResult in ls)
                            {
                                // Every mapped address is marked as not default and stamped with
                                // the current local time. The remote ContactId, converted to a
                                // string, goes into Addressonlinekey, and the contact name fills
                                // both Contact and Deliveryname.
                                list.Add(new Bill_deliveryAddress()
                            {
                                Shopid = shop.Id,
                                Contact = addressResult.ContactName,
                                Province = addressResult.Province,
                                City = addressResult.City,
                                District = addressResult.Country,
                                Streetaddress = addressResult.Addr,
                                Zip = addressResult.ZipCode,
                                Telephone = addressResult.Phone,
                                Mobile = addressResult.MobilePhone,
                                Companyname = addressResult.SellerCompany,
                                Isdefault = false,
                                Remark = addressResult.Memo,
                                Addressonlinekey = DataConvert.ToString(addressResult.ContactId),
                                Modifytime = DateTime.Now ,

                                Deliveryname=addressResult.ContactName


                            });

                            }
                        
                        }
                    }


                }
                else if (shop.Sysid == 2)
                {

                    // The request receives the literal "0" in its constructor.
                    Open.Paipai.Request.GetWuliuAddressRequest request = new Open.Paipai.Request.GetWuliuAddressRequest("0");
                    List<Open.Paipai.Response.Address> ls = Paipai.Deal.GetWuliuAddress(request, shop.Id).AddressList;
                    // A null AddressList skips the loop.
                    if (ls != null)
                    {

                        foreach (Open.Paipai.Response.Address address in ls)
                        {
                            // Paipai addresses set no Companyname or Remark, unlike the Taobao
                            // branch, and use AddressId as the online key.
                            list.Add(new Bill_deliveryAddress()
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
                            Modifytime = DateTime.Now,

                             Deliveryname=address.Sname


                        });

                        }
                    }
                }

            }
            
            _downloadDeleveryByShopDao.InsertDeliveryAddresses(list);
        
        }
    }
}
