/*
 * Fetches a shop's sender addresses from its selling platform, converts each into a
 * Bill_deliveryAddress and stores the batch with one DAO insert. The shop's Sysid selects at most
 * one platform branch, and sysShop.Id is passed to that platform's call together with the request.
 * Every branch marks each address as not default, stamps the current time, copies the contact name
 * into Deliveryname and keeps the platform's own address id as a string in Addressonlinekey. If
 * the shop is not found or its Sysid matches no branch, the list stays empty and the insert still
 * runs with it.
 */
using System.Collections.Generic;
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IDao;
using Renrafen.ToolBox.Common;
using Top.Api.Request;
using Renrafen.ToolBox.Tool;
using Top.Api.Response;
using Renrafen.ToolBox.DbEntity;
using Open.Paipai.Request;
using Open.Paipai.Response;
using Ixvonex.Api.Request;
using Ixvonex.Api.Response;
using Ixvonex.Api.Domain;
using Renrafen.CommonUtil;
using suning_api_sdk.BizRequest.CustomInventoryRequest;
using suning_api_sdk.BizResponse.CustomInventoryResponse;
using System;
using jalrero.SnOrderPrint.IService;

namespace jalrero.SnOrderPrint.Service
{
    /// <summary>
    /// 根据所选网店下载发货地址服务
    /// </summary>
    public class DownloadDeleveryByShopService : IDownloadDeleveryByShopService, IServiceBase
    {
        /// <summary>
        /// 根据所选网店下载发货地址Dao
        /// </summary>
        private readonly IDownloadDeleveryByShopDao _downloadDeleveryByShopDao;

        public DownloadDeleveryByShopService(IDownloadDeleveryByShopDao downloadDeleveryByShopDao)
        {
            _downloadDeleveryByShopDao = downloadDeleveryByShopDao;
        }

        /// <summary>
        /// 下载当前网店和系统的发送地址
        /// </summary>
        /// <param name="shopId">网店id</param>
        public void DownloadDelevery(int shopId)
        {
            //获取当前网店实体类
            Sys_shop sysShop = ToolServer.ShopData.GetShopById(shopId);
            //发货地址集合对象
            List<Bill_deliveryAddress> list = new List<Bill_deliveryAddress>();
            // A null shop skips every platform call, so an empty list reaches the insert.
            if (sysShop != null)
            {
                //淘宝平台
                if (sysShop.Sysid == 1)
                {
                    // The search request is sent with none of its properties set.
                    LogisticsAddressSearchRequest request = new LogisticsAddressSearchRequest();
                    //获取淘宝发送地址集合
                    LogisticsAddressSearchResponse taobaoDeliverys = ToolServer.Taobao.Trade.SearchLogisticsAddress(request, sysShop.Id);
                    // Either a null response or a null address list leaves this branch without
                    // adding any rows.
                    if (taobaoDeliverys != null)
                    {
                        var addresses = taobaoDeliverys.Addresses;
                        if (addresses != null)
                        {
                            // Each returned address becomes one row. ContactId is converted with
                            // DataConvert.ToString to form the online key, and Memo and
                            // SellerCompany fill Remark and Companyname.
                            foreach (var address in addresses)
                            {
                                //转化为发送地址
                                list.Add(new Bill_deliveryAddress
                                {
                                    Shopid = sysShop.Id,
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
                }
                #region 拍拍平台
                // The request is constructed with the string "0" and sent with the shop's Id.
                if (sysShop.Sysid == 2)
                {
                    //拍拍查询发送地址请求对象
                    GetWuliuAddressRequest request =new GetWuliuAddressRequest("0");
                    //拍拍查询发送地址响应对象
                    GetWuliuAddressResponse paipaiDeliverys = ToolServer.Paipai.Deal.GetWuliuAddress(request, sysShop.Id);
                    //获取拍拍发送地址地址集合
                    List<Address> paipaiAddresses = paipaiDeliverys.AddressList;
                    if (paipaiAddresses != null)
                    {
                        // This mapping sets no company name or remark, unlike the branch above, so
                        // those fields keep their defaults.
                        foreach (Address paipaiAddress in paipaiAddresses)
                        {
                            //转化为发送地址
                            list.Add(new Bill_deliveryAddress
                            {
                                Shopid = sysShop.Id,
                                Contact = paipaiAddress.Sname,
                                Province = paipaiAddress.ProvinceName,
                                City = paipaiAddress.CityName,
                                District = paipaiAddress.DistrictName,
                                Streetaddress = paipaiAddress.DetailAddress,
                                Zip = paipaiAddress.Postcode,
                                Telephone = paipaiAddress.Telephone,
                                Mobile = paipaiAddress.Mobile,
                                Isdefault = false,
                                Addressonlinekey = DataConvert.ToString(paipaiAddress.AddressId),
                                Modifytime = DateTime.Now,
                                Deliveryname = paipaiAddress.Sname
                            });
                        }
                    }
                }
                #endregion
                #region 阿里巴巴平台
                // Sysid 7 is the Ixvonex branch. The request asks only for the fields that are
                // mapped below.
                if (sysShop.Sysid == 7)
                {
                    TradeFreightSendGoodsAddressListGetRequest request = new TradeFreightSendGoodsAddressListGetRequest();
                    request.ReturnFields = "deliveryAddressId,updateTime,isCommonUse,contactName,location,address,postcode,telephone,mobilephone";
                    TradeFreightSendGoodsAddressListGetResponse ixvonexDeliverys = ToolServer.Ixvonex.Order.GetTradeFreightSendGoodsAddressList(request, sysShop.Id);
                    // The address list is read from the first element of Responses, two Result
                    // levels down.
                    List<TradeFreightSendGoodsAddress> ixvonexAddresses = ixvonexDeliverys.Responses[0].Result.Result.AddressList;
                    if (ixvonexAddresses != null)
                    {
                        // Location holds province, city and district separated by commas. For
                        // "P,C,D" the split gives Province P, City C and District D, taken from
                        // indexes 0, 1 and 2.
                        foreach (TradeFreightSendGoodsAddress ixvonexAddress in ixvonexAddresses)
                        {
                            //分割省市地区数组
                            string[] location = ixvonexAddress.Location.Split(',');
                            //转换为发货地址实体类
                            list.Add(new Bill_deliveryAddress
                            {
                                Shopid = sysShop.Id,
                                Contact = ixvonexAddress.ContactName,
                                Province = location[0],
                                City = location[1],
                                District = location[2],
                                Streetaddress = ixvonexAddress.Address,
                                Zip = ixvonexAddress.Postcode,
                                Telephone = ixvonexAddress.Telephone,
                                Mobile = ixvonexAddress.Mobilephone,
                                Isdefault = false,
                                Addressonlinekey = DataConvert.ToString(ixvonexAddress.DeliveryAddressId),
                                Modifytime = DateTime.Now,
                                Deliveryname = ixvonexAddress.ContactName
                            });
                        }
                    }

                }
                #endregion
                #region 苏宁易购平台
                // The returned addresses carry region codes, not names. Each code is resolved
                // through the base-data district table with platform id 12.
                if (sysShop.Sysid == 12)
                {
                    InvaddressQueryRequest request = new InvaddressQueryRequest();
                    //苏宁易购查询发送地址响应对象
                    InvaddressQueryResponse gouDeliverys = ToolServer.Suning.Inventory.InvaddressQuery(request, sysShop.Id);
                    //获取苏宁易购发送地址地址集合
                    if (gouDeliverys != null && gouDeliverys.invaddress != null && gouDeliverys.invaddress.Count > 0)
                    {
                        // Province and city are looked up by their codes. The city's record also
                        // supplies its Id, which is then used as the parent id in the district
                        // search.
                        foreach (suning_api_sdk.Models.CustomInventoryModel.InvAddress gouAddress in gouDeliverys.invaddress)
                        {
                            string province = ToolServer.BaseData.GetDistrictByCode(12, gouAddress.invProvince).District;
                            Sys_sysDistrict sys_sysDistrictForCity = ToolServer.BaseData.GetDistrictByCode(12, gouAddress.invCity);
                            string city = sys_sysDistrictForCity.District;
                            int parentId = sys_sysDistrictForCity.Id;
                            //通过parentId查询,获取地区集合
                            IList<Sys_sysDistrict> districtparentId = ToolServer.BaseData.GetDistrictByParentId(12, parentId);
                            // If no child of the city has a Districtcode equal to invRegion,
                            // District stays the empty string.
                            string district = string.Empty;
                            foreach (var district2 in districtparentId)
                            {
                                // The first child whose code matches wins, and the break stops the
                                // search there.
                                if (district2.Districtcode == gouAddress.invRegion)
                                {
                                    district = district2.District;
                                    break;
                                }
                            }
                            //转化为发送地址
                            list.Add(new Bill_deliveryAddress
                            {
                                Shopid = sysShop.Id,
                                Contact = gouAddress.invContact,
                                Province = province,
                                City = city,
                                District = district,
                                Streetaddress = gouAddress.streetAddress,
                                Zip = gouAddress.zipCode,
                                Telephone = gouAddress.telePhone,
                                Mobile = gouAddress.phoneNum,
                                Isdefault = false,
                                Addressonlinekey = DataConvert.ToString(gouAddress.invAddrId),
                                Modifytime = DateTime.Now,
                                Deliveryname = gouAddress.invContact
                            });
                        }
                    }
                }
                #endregion
            }
            // All rows from the chosen branch go to the DAO in one call, including the case where
            // the list is empty.
            _downloadDeleveryByShopDao.InsertDeliveryAddresses(list);
        }
    }
}
