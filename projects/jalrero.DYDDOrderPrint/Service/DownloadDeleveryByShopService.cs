// DownloadDeleveryByShopService: downloads a shop's sender addresses for ManageDeleveryPresenter; no part of this tool holds it, written after the Pinduoduo factory tool's (part 102)
// with the branch of the one platform whose client this tool references (Taobao); the Douyin client (JALDATRO) has no address list call, so a shop of this tool's own platform gets none.
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using jalrero.DYDDOrderPrint.IService;
using jalrero.DYDDOrderPrint.IDao;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using jalrero.DYDDOrderPrint.DbEntity;
using Top.Api.Response;
using Top.Api.Domain;
using Renrafen.CommonUtil;

namespace jalrero.DYDDOrderPrint.Service
{
    /// <summary>
    /// Fetches a shop's sender addresses from its marketplace and stores them.
    /// </summary>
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
            Sys_shop shop = ToolServer.ShopData.GetShopById(shopId);
            List<Bill_deliveryAddress> deliveryAddresss = new List<Bill_deliveryAddress>();
            if (shop != null)
            {
                if (shop.Sysid == 1)
                {
                    Top.Api.Request.LogisticsAddressSearchRequest request = new Top.Api.Request.LogisticsAddressSearchRequest();
                    LogisticsAddressSearchResponse result = ToolServer.Taobao.Trade.SearchLogisticsAddress(request, shop.Id);
                    if (result != null)
                    {
                        List<AddressResult> addressResults = result.Addresses;
                        if (addressResults != null)
                        {
                            foreach (AddressResult address in addressResults)
                            {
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
            }
            _downloadDeleveryByShopDao.InsertDeliveryAddresses(deliveryAddresss);
        }
    }
}
