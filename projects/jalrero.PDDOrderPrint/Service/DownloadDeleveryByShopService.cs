// DownloadDeleveryByShopService: no part of this tool holds it; written after the Pinduoduo factory tool's (projects/jalrero.DDDDOrderPrint/Service/
// DownloadDeleveryByShopService.cs), in this tool's namespace, with the branch of this tool's platform: the Pinduoduo client's one list of a
// shop's addresses is pdd.refund.address.list.get (RefundAddressListGet, which the e-waybill module reads as the shop's address).
using System;
using System.Collections.Generic;
using jalrero.PDDOrderPrint.Common;
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.IDao;
using jalrero.PDDOrderPrint.IService;
using OBLALIA.Response;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.PDDOrderPrint.Service
{
    /// <summary>
    /// Fetches a shop's addresses from its marketplace and stores those not stored yet.
    /// </summary>
    public class DownloadDeleveryByShopService : IDownloadDeleveryByShopService, IServiceBase
    {
        private readonly IDownloadDeleveryByShopDao _downloadDeleveryByShopDao;

        public DownloadDeleveryByShopService(IDownloadDeleveryByShopDao downloadDeleveryByShopDao)
        {
            _downloadDeleveryByShopDao = downloadDeleveryByShopDao;
        }

        /// <summary>
        /// 下载发件地址
        /// </summary>
        public void DownloadDelevery(int shopId)
        {
            Sys_shop shop = ToolServer.ShopData.GetShopById(shopId);
            List<Bill_deliveryAddress> deliveryAddresss = new List<Bill_deliveryAddress>();
            if (shop != null && shop.Sysid == SysHelper.CurrSysId)
            {
                RefundAddressListGetResponse result = ToolServer.PDD.NewOrder.RefundAddressListGet(new OBLALIA.Request.RefundAddressListGetRequest(), shop.Id);
                if (result != null && result.Response != null && result.Response.RefundAddressList != null)
                {
                    foreach (RefundAddress address in result.Response.RefundAddressList)
                    {
                        deliveryAddresss.Add(new Bill_deliveryAddress()
                        {
                            Shopid = shop.Id,
                            Contact = address.RefundName,
                            Province = address.ProvinceName,
                            City = address.CityName,
                            District = address.DistrictName,
                            Streetaddress = address.Address,
                            Telephone = address.RefundTel,
                            Mobile = address.RefundPhone,
                            Isdefault = false,
                            Addressonlinekey = address.RefundAddressId,
                            Modifytime = DateTime.Now,
                            Deliveryname = address.RefundName
                        });
                    }
                }
            }
            _downloadDeleveryByShopDao.InsertDeliveryAddresses(deliveryAddresss);
        }
    }
}
