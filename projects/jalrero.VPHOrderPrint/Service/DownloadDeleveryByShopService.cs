// DownloadDeleveryByShopService: no part of this tool holds it; this tool's copy of the Mengtui tool's service of the same name
// (projects/jalrero.MTOrderPrint, after the Taobao tool's part 136), in this tool's namespace, on this tool's dao. The sender manager offers
// only this tool's Vipshop shops (platform 19, part 083 ManageDeleveryService.GetSysShop), and the Vipshop client (vipapis) has no
// sender-address call, so such a shop gets no address, as a shop of the sister tools' own platforms gets none.
using System;
using System.Collections.Generic;
using jalrero.VPHOrderPrint.DbEntity;
using jalrero.VPHOrderPrint.IDao;
using jalrero.VPHOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Top.Api.Domain;
using Top.Api.Request;
using Top.Api.Response;

namespace jalrero.VPHOrderPrint.Service
{
    /// <summary>
    /// Fetches a shop's sender addresses from its marketplace platform and stores them locally: Sysid 1 (Taobao) and 2 (Paipai).
    /// </summary>
    public class DownloadDeleveryByShopService : IDownloadDeleveryByShopService, IServiceBase
    {
        private readonly IDownloadDeleveryByShopDao _downloadDeleveryByShopDao;

        public DownloadDeleveryByShopService(IDownloadDeleveryByShopDao downloadDeleveryByShopDao)
        {
            _downloadDeleveryByShopDao = downloadDeleveryByShopDao;
        }

        /// <summary>
        /// 下载特定店铺的地址库
        /// </summary>
        /// <param name="shopId"></param>
        public void DownloadDelevery(int shopId)
        {
            Sys_shop shop = ToolServer.ShopData.GetShopById(shopId);
            List<Bill_deliveryAddress> list = new List<Bill_deliveryAddress>();
            if (shop != null)
            {
                if (shop.Sysid == 1)
                {
                    LogisticsAddressSearchResponse response = ToolServer.Taobao.Trade.SearchLogisticsAddress(new LogisticsAddressSearchRequest(), shop.Id);
                    if (response != null && response.Addresses != null)
                    {
                        foreach (AddressResult address in response.Addresses)
                        {
                            list.Add(new Bill_deliveryAddress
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
                                Modifytime = DateTime.Now,
                                Deliveryname = address.ContactName
                            });
                        }
                    }
                }
                else if (shop.Sysid == 2)
                {
                    List<Open.Paipai.Response.Address> addresses = ToolServer.Paipai.Deal.GetWuliuAddress(new Open.Paipai.Request.GetWuliuAddressRequest("0"), shop.Id).AddressList;
                    if (addresses != null)
                    {
                        foreach (Open.Paipai.Response.Address address in addresses)
                        {
                            list.Add(new Bill_deliveryAddress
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
                                Deliveryname = address.Sname
                            });
                        }
                    }
                }
            }
            // Runs on every path, an empty list included.
            _downloadDeleveryByShopDao.InsertDeliveryAddresses(list);
        }
    }
}
