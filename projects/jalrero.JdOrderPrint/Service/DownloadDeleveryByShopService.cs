/*
 * Downloads a shop's shipping addresses from the remote shop API, turns each into a
 * Bill_deliveryAddress and saves the batch through the injected data-access object.
 * DownloadDelevery drives the work: it fetches the province list once, then splits each address's
 * comma-separated area id path. It resolves names level by level, calling GetCityData and
 * GetCountyData with the id from the level above as parent. The resolved names are then cut out of
 * the full address text to leave the street part. The three Get*Data helpers return null when the
 * remote call gives no response, and the caller skips those lookups.
 */
using System;
using System.Collections.Generic;
using jalrero.JdOrderPrint.Common;
using jalrero.JdOrderPrint.DbEntity;
using jalrero.JdOrderPrint.IDao;
using jalrero.JdOrderPrint.IService;
using BeltaRel.Response.Address;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.JdOrderPrint.Service
{
    public class DownloadDeleveryByShopService : IDownloadDeleveryByShopService
    {
        /// <summary>
        /// Receives the finished list; this is the only persistence call in the class.
        /// </summary>
        private readonly IDownloadDeleveryByShopDao _downloadDeleveryByShopDao;
        public DownloadDeleveryByShopService(IDownloadDeleveryByShopDao downloadDeleveryByShopDao)
        {
            _downloadDeleveryByShopDao = downloadDeleveryByShopDao;
        }

        /// <summary>
        /// Only a shop that exists and whose Sysid equals the current system id is queried. For any
        /// other id the list stays empty. Results are not cached between addresses, so each address
        /// costs one city lookup and, with three or more ids, one county lookup.
        /// </summary>
        public void DownloadDelevery(int shopId)
        {
            var shop = ToolServer.ShopData.GetShopById(shopId);
            var deliveryAddresses = new List<Bill_deliveryAddress>();
            // Fetched before the shop check and reused for every address, so the province list is
            // requested once per call even when the shop is skipped.
            var provinceAreas = GetProvinceData();
            if (shop != null && shop.Sysid == SysHelper.CurrSysId)
            {
                BeltaRel.request.vender.VenderShipaddressQueryRequest request = new BeltaRel.request.vender.VenderShipaddressQueryRequest();
                var response = ToolServer.JD.Shop.VenderShipaddressQuery(request,shop.Id);
                // A null response, result or address array at any level leaves the list empty
                // without error.
                if (response != null)
                {
                    BeltaRel.domain.vender.ReturnAddressResult shipAddressResults = response.Result;
                    if (shipAddressResults != null)
                    {
                        var shipAddresses = shipAddressResults.Ship_address_s;
                        if (shipAddresses != null)
                        {
                            foreach (var shipAddress in shipAddresses)
                            {
                                var isDefault = false;
                                // The flag arrives as a string; only the exact value "1" marks the
                                // default address, anything else yields false.
                                if (shipAddress.Default_address_flag == "1")
                                {
                                    isDefault = true;
                                }
                                // Full_area_id holds province, city and county ids in that order,
                                // e.g. "1,72,2799" splits into three parts and takes the first
                                // branch below. Split always returns at least one element, so the
                                // Length > 0 test always passes.
                                var areaId = shipAddress.Full_area_id.Split(',');
                                var province = string.Empty;
                                var city = string.Empty;
                                var district = string.Empty;
                                if (areaId.Length > 0)
                                {
                                    // Three or more ids: province from the shared list by
                                    // areaId[0], city among the children of areaId[0], district
                                    // among the children of areaId[1]; ids after the third are
                                    // ignored.
                                    if (areaId.Length > 2)
                                    {
                                        if (provinceAreas != null)
                                        {
                                            foreach (var areaListBeanVo in provinceAreas)
                                            {
                                                // Ids are compared as ints after DataConvert; the
                                                // first match wins, and no match leaves the name
                                                // empty.
                                                if (areaListBeanVo.Id == DataConvert.ToInt(areaId[0]))
                                                {
                                                    province = areaListBeanVo.Name;
                                                    break;
                                                }
                                            }
                                        }
                                        // City candidates are only the children of the province
                                        // id, so the city id is looked up under its parent rather
                                        // than globally.
                                        var cityAreas = GetCityData(DataConvert.ToLong(areaId[0]));
                                        if (cityAreas != null)
                                        {
                                            foreach (var areaListBeanVo in cityAreas)
                                            {
                                                if (areaListBeanVo.Id == DataConvert.ToInt(areaId[1]))
                                                {
                                                    city = areaListBeanVo.Name;
                                                    break;
                                                }
                                            }
                                        }
                                        // The county query uses the city id as parent and runs
                                        // even if the city list came back null.
                                        var countyAreas = GetCountyData(DataConvert.ToLong(areaId[1]));
                                        if (countyAreas != null)
                                        {
                                            foreach (var areaListBeanVo in countyAreas)
                                            {
                                                if (areaListBeanVo.Id == DataConvert.ToInt(areaId[2]))
                                                {
                                                    district = areaListBeanVo.Name;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    else if (areaId.Length == 2)
                                    {
                                        // Two ids resolve province and city only; district stays
                                        // empty.
                                        if (provinceAreas != null)
                                        {
                                            foreach (var areaListBeanVo in provinceAreas)
                                            {
                                                if (areaListBeanVo.Id == DataConvert.ToInt(areaId[0]))
                                                {
                                                    province = areaListBeanVo.Name;
                                                    break;
                                                }
                                            }
                                        }
                                        var cityAreas = GetCityData(DataConvert.ToLong(areaId[0]));
                                        if (cityAreas != null)
                                        {
                                            foreach (var areaListBeanVo in cityAreas)
                                            {
                                                if (areaListBeanVo.Id == DataConvert.ToInt(areaId[1]))
                                                {
                                                    city = areaListBeanVo.Name;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    else if (areaId.Length < 2)
                                    {
                                        // Exactly one id resolves only the province.
                                        if (provinceAreas != null)
                                        {
                                            foreach (var areaListBeanVo in provinceAreas)
                                            {
                                                if (areaListBeanVo.Id == DataConvert.ToInt(areaId[0]))
                                                {
                                                    province = areaListBeanVo.Name;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }

                                // Each resolved name is removed wherever it appears in
                                // Full_address, not only at the start, and the response object
                                // itself is modified. For example, province "North" and city
                                // "Riverside" turn "NorthRiversideMill Road 8" into "Mill Road 8".
                                // Empty names are skipped because string.Replace rejects an empty
                                // search string.
                                if (!string.IsNullOrEmpty(province))
                                {
                                    shipAddress.Full_address = shipAddress.Full_address.Replace(province, "");
                                }
                                if (!string.IsNullOrEmpty(city))
                                {
                                    shipAddress.Full_address = shipAddress.Full_address.Replace(city, "");
                                }
                                if (!string.IsNullOrEmpty(district))
                                {
                                    shipAddress.Full_address = shipAddress.Full_address.Replace(district, "");
                                }
                                // Whatever text remains becomes the street address, so a name that
                                // was not resolved stays in it.
                                var streetAddress = shipAddress.Full_address;
                                // The contact name fills both Contact and Deliveryname, Phone goes
                                // to Mobile, and the remote Id is stored as a string key.
                                deliveryAddresses.Add(new Bill_deliveryAddress()
                                {
                                    Shopid = shop.Id,
                                    Contact = shipAddress.Contact,
                                    Deliveryname = shipAddress.Contact,
                                    Province = province,
                                    City = city,
                                    District = district,
                                    Streetaddress = streetAddress,
                                    Zip = shipAddress.Zip_code,
                                    Mobile = shipAddress.Phone,
                                    Isdefault =isDefault,
                                    Addressonlinekey = DataConvert.ToString(shipAddress.Id),
                                    Modifytime = shipAddress.Modify_time
                                });
                            }
                        }
                    }
                }
            }
            // Runs on every call, including with an empty list when the shop was skipped or
            // nothing came back.
            _downloadDeleveryByShopDao.InsertDeliveryAddresses(deliveryAddresses);
            
        }

        /// <summary>
        /// Returns null when the remote call gives no response; DownloadDelevery then leaves every
        /// province name empty.
        /// </summary>
        private AreaListBeanVO[] GetProvinceData()
        {
            AreaListBeanVO[] areaListBeanVos = null;
            BeltaRel.Request.Address.AreaProvinceGetRequest request = new BeltaRel.Request.Address.AreaProvinceGetRequest();
            var response = ToolServer.JD.Wuliu.AreaProvinceGet(request);
            if (response != null)
            {
                areaListBeanVos = response.ProvinceAreas;
            }
            return areaListBeanVos;
        }

        /// <summary>
        /// ParentId is a province id; a null response yields null, which the caller skips.
        /// </summary>
        private AreaListBeanVO[] GetCityData(long parentID)
        {
            AreaListBeanVO[] areaListBeanVos = null;
            BeltaRel.Request.Address.AreaCityGetRequest request = new BeltaRel.Request.Address.AreaCityGetRequest();
            request.ParentId = parentID;
            var response = ToolServer.JD.Wuliu.AreaCityGet(request);
            if (response != null)
            {
                areaListBeanVos = response.CityAreas;
            }
            return areaListBeanVos;
        }

        /// <summary>
        /// ParentId is a city id; otherwise this works like GetCityData.
        /// </summary>
        private AreaListBeanVO[] GetCountyData(long parentid)
        {
            AreaListBeanVO[] areaListBeanVos = null;
            BeltaRel.Request.Address.AreaCountyGetRequest request = new BeltaRel.Request.Address.AreaCountyGetRequest();
            request.ParentId = parentid;
            var response = ToolServer.JD.Wuliu.AreaCountyGet(request);
            if (response != null)
            {
                areaListBeanVos = response.CountyAreas;
            }
            return areaListBeanVos;
        }

    }
}
