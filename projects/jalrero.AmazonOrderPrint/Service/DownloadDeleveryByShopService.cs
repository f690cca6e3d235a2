/*
 * Downloads a shop's pickup addresses from its sales platform and saves them as
 * Bill_deliveryAddress rows. It looks the shop up by id and branches on Sysid: 1 calls the Taobao
 * logistics address search, 2 calls the Paipai address query. Each platform record is mapped field
 * by field onto a new Bill_deliveryAddress tagged with the shop id, marked non-default and stamped
 * with the current time. InsertDeliveryAddresses runs at the end of every call, even when no
 * address was collected.
 */
using System;
using System.Collections.Generic;
using jalrero.AmazonOrderPrint.IDao;
using jalrero.AmazonOrderPrint.IService;
using jalrero.AmazonOrderPrint.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Open.Paipai.Request;
using Open.Paipai.Response;
using Top.Api.Request;
using Top.Api.Response;

namespace jalrero.AmazonOrderPrint.Service
{
    /// <summary>
    /// 下载取件地址公用方法
    /// </summary>
    public class DownloadDeleveryByShopService : IDownloadDeleveryByShopService, IServiceBase
    {
        private readonly IDownloadDeleveryByShopDao _downloadDeleveryByShopDao;

        public DownloadDeleveryByShopService(IDownloadDeleveryByShopDao downloadDeleveryByShopDao)
        {
            _downloadDeleveryByShopDao = downloadDeleveryByShopDao;
        }
        /// <summary>
        /// 下载取件地址
        /// </summary>
        /// <param name="shopId"></param>
        public void DownloadDelevery(int shopId)
        {
            // If no shop is found no branch runs, and an empty list still reaches the insert.
            var shop = ToolServer.ShopData.GetShopById(shopId);
            var ixvonexDelivery = new List<Bill_deliveryAddress>();

            if (shop != null)
            {
                // A Sysid other than 1 or 2 matches no case and leaves the list empty.
                switch (shop.Sysid)
                {
                    #region 淘宝
                    case 1:

                        var request = new LogisticsAddressSearchRequest();
                        // A null response adds nothing; the Addresses list is checked for null as
                        // well.
                        var response = ToolServer.Taobao.Trade.SearchLogisticsAddress(request, shop.Id);

                        if (response != null)
                        {
                            var result = response.Addresses;
                            if (result != null)
                            {
                                foreach (var deleveryAddress in result)
                                {
                                    // District is filled from the platform's Country field, and
                                    // ContactName fills both Contact and Deliveryname. Isdefault
                                    // is false, so downloaded addresses never become the default.
                                    ixvonexDelivery.Add(new Bill_deliveryAddress
                                                            {
                                                                Shopid = shop.Id,
                                                                Contact = deleveryAddress.ContactName,
                                                                Province = deleveryAddress.Province,
                                                                City = deleveryAddress.City,
                                                                District = deleveryAddress.Country,
                                                                Streetaddress = deleveryAddress.Addr,
                                                                Zip = deleveryAddress.ZipCode,
                                                                Telephone = deleveryAddress.Phone,
                                                                Mobile = deleveryAddress.MobilePhone,
                                                                Companyname = deleveryAddress.SellerCompany,
                                                                Isdefault = false,
                                                                Remark = deleveryAddress.Memo,
                                                                Addressonlinekey =
                                                                    DataConvert.ToString(
                                                                        deleveryAddress.ContactId),
                                                                Modifytime = DateTime.Now,
                                                                Deliveryname = deleveryAddress.ContactName
                                                            });
                                }
                            }
                        }

                        break;
                    #endregion
                    #region 拍拍
                    case 2:
                        // The string argument "0" is passed as it stands to the Paipai request.
                        var req = new GetWuliuAddressRequest("0");
                        var resp = ToolServer.Paipai.Deal.GetWuliuAddress(req,  shop.Id);
                        var storesAddress = resp.AddressList;
                        if (storesAddress != null)
                        {
                            foreach (var address in storesAddress)
                            {
                                // Unlike the Taobao branch, Companyname and Remark are left unset
                                // here.
                                ixvonexDelivery.Add(new Bill_deliveryAddress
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
                        break;
                    #endregion

                }
            }
            // Whatever was collected is inserted in one call; repeated downloads pass the same
            // addresses again.
            _downloadDeleveryByShopDao.InsertDeliveryAddresses(ixvonexDelivery);
        }
    }
}
