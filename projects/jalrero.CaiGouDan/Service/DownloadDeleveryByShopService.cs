// DownloadDeleveryByShopService: no part of this tool holds it; written after the FCC tool's DownloadDeleveryByShopService (projects/jalrero.SoldaFen), itself after the Amazon tool's, with this tool's namespace.
using System;
using System.Collections.Generic;
using jalrero.CaiGouDan.IDao;
using jalrero.CaiGouDan.IService;
using jalrero.CaiGouDan.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Top.Api.Request;
using Top.Api.Response;

namespace jalrero.CaiGouDan.Service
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
            var shop = ToolServer.ShopData.GetShopById(shopId);
            var ixvonexDelivery = new List<Bill_deliveryAddress>();

            // The tool's shops (天猫供应商, sysid 11) are Taobao accounts: their addresses come through the Taobao API.
            if (shop != null)
            {
                var request = new LogisticsAddressSearchRequest();
                var response = ToolServer.Taobao.Trade.SearchLogisticsAddress(request, shop.Id);
                if (response != null && response.Addresses != null)
                {
                    foreach (var deleveryAddress in response.Addresses)
                    {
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
                                                    Addressonlinekey = DataConvert.ToString(deleveryAddress.ContactId),
                                                    Modifytime = DateTime.Now,
                                                    Deliveryname = deleveryAddress.ContactName
                                                });
                    }
                }
            }
            // Runs even when the shop is missing or unsupported, passing an empty list in that
            // case.
            _downloadDeleveryByShopDao.InsertDeliveryAddresses(ixvonexDelivery);
        }
    }
}
