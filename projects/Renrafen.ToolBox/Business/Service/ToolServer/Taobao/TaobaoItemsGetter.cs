/*
 * Collects the outer codes and titles of a Taobao shop's items into two lookup dictionaries.
 * DownloadTaobaoItemList first calls GetPageCountForTaobao, which sends a one-item probe for each
 * item state, reads TotalResults and turns it into a page count. It then walks every page of each
 * state at 200 items per page. The on-sale state is read through ItemsOnsaleGetRequest and the
 * other state through ItemsInventoryGetRequest, both sent through a TOP client for the shop's Id.
 * Each returned page is merged into the dictionaries by AddToItemListForTaobao.
 */
using System;
using System.Collections.Generic;
using Top.Api.Request;
using Top.Api.Response;
using Renrafen.CommonUtil;
using Top.Api.Domain;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Service.ToolServer.Taobao;

namespace Renrafen.ToolBox.Business.Service.ToolServer.Taobao
{
     class TaobaoItemsGetter
     {
         /// <summary>
         /// ItemStateEnumList hands out only Onsale and Instock, so those are the only states this
         /// class queries.
         /// </summary>
         enum ItemStateEnum
         { 
             None = 0,

             Onsale = 1,

             Instock = 2,

             RegularShelved = 3,

             NeverOnShelf = 4,

             SoldOut = 5,

             OffShelf = 6,

             ForShelved = 7,

             ViolationOffShelf = 8,
         }

         /// <summary>
         /// Builds a new two-entry list on each access, in the order Onsale then Instock. That
         /// order fixes the order in which states are probed and downloaded.
         /// </summary>
         private IList<ItemStateEnum> ItemStateEnumList
         {
             get
             { 
                 IList<ItemStateEnum> list = new List<ItemStateEnum>();
                 list.Add(ItemStateEnum.Onsale);
                 list.Add(ItemStateEnum.Instock);
                 return list;
             }
         }

        #region 读取淘宝商品列表，存入集合，
        /// <summary>读取淘宝商品列表
        /// </summary>
        /// <param name="dicItemCode">商品编码集合</param>
        /// <param name="dicItemName">商品名称集合</param>
        public void DownloadTaobaoItemList(Sys_shop sysShop, out Dictionary<string, string> dicItemCode, out Dictionary<string, string> dicItemName)
        {
            // The out dictionaries are created before the null check, so callers always get two
            // non-null dictionaries, possibly empty.
            dicItemCode = new Dictionary<string, string>();
            dicItemName = new Dictionary<string, string>();

            if (sysShop == null)
                return;

            // Must match the page size passed to GetPageCountForTaobao, because the page counts
            // are computed from it.
            int pageSize = 200;
            Dictionary<ItemStateEnum, int> dicPageCount = GetPageCountForTaobao(sysShop, pageSize);

            foreach (ItemStateEnum itemState in ItemStateEnumList)
            {
                if (itemState == ItemStateEnum.None)
                    continue;

                // A state whose probe returned null or reported zero items has no entry in the map
                // and is skipped entirely.
                if (!dicPageCount.ContainsKey(itemState))
                    continue;

                if (itemState == ItemStateEnum.Onsale)
                {
                    for (int pageNo = 1; pageNo <= dicPageCount[itemState]; pageNo++)
                    {
                        ItemsOnsaleGetRequest request = new ItemsOnsaleGetRequest();
                        request.Fields = "num_iid,title,outer_id";
                        request.PageNo = pageNo;
                        request.PageSize = pageSize;
                        ItemsOnsaleGetResponse response = GetItemsOnsaleGetResponse(request, sysShop);
                        // An empty or null page is skipped, and the loop moves on to the next page
                        // instead of stopping.
                        if (response == null || response.Items == null || response.Items.Count == 0)
                            continue;

                        AddToItemListForTaobao(response.Items, ref dicItemCode, ref dicItemName);
                    }
                }
                else
                {
                    // Every state other than Onsale is read through the inventory query, with the
                    // same fields and page size.
                    for (int pageNo = 1; pageNo <= dicPageCount[itemState]; pageNo++)
                    {
                        ItemsInventoryGetRequest request = new ItemsInventoryGetRequest();
                        request.Fields = "num_iid,title,outer_id";
                        request.PageNo = pageNo;
                        request.PageSize = pageSize;
                        ItemsInventoryGetResponse response = GetItemsInventoryGetResponse(request, sysShop);
                        if (response == null || response.Items == null || response.Items.Count == 0)
                            continue;

                        AddToItemListForTaobao(response.Items, ref dicItemCode, ref dicItemName);
                    }
                }
            }
        }

        /// <summary>获取淘宝各商品状态的分页数
        /// </summary>
        private Dictionary<ItemStateEnum, int> GetPageCountForTaobao(Sys_shop sysShop, int pageSize)
        {
            Dictionary<ItemStateEnum, int> dicPageCount = new Dictionary<ItemStateEnum, int>();

            foreach (ItemStateEnum itemState in ItemStateEnumList)
            {
                if (itemState == ItemStateEnum.None)
                    continue;

                if (itemState == ItemStateEnum.Onsale)
                {
                    ItemsOnsaleGetRequest request = new ItemsOnsaleGetRequest();
                    request.Fields = "title";
                    request.PageNo = 1;
                    // A single-item page keeps the probe small; only TotalResults is used from it.
                    request.PageSize = 1;
                    ItemsOnsaleGetResponse response = GetItemsOnsaleGetResponse(request, sysShop);
                    if (response == null)
                        continue;

                    // A zero total leaves the state out of the map, so no page is ever requested
                    // for it.
                    if (!dicPageCount.ContainsKey(itemState) && response.TotalResults > 0)
                    {
                        // Example: TotalResults 450 with pageSize 200 gives 450 * 1.0 / 200 =
                        // 2.25, which rounds up to 3 pages. The * 1.0 forces floating-point
                        // division so the remainder is not dropped.
                        dicPageCount[itemState] = DataConvert.ToInt(Math.Ceiling(response.TotalResults * 1.0 / pageSize));
                    }
                }
                else
                {
                    ItemsInventoryGetRequest request = new ItemsInventoryGetRequest();
                    request.Fields = "title";
                    request.PageNo = 1;
                    request.PageSize = 1;
                    ItemsInventoryGetResponse response = GetItemsInventoryGetResponse(request, sysShop);
                    if (response == null)
                        continue;

                    if (!dicPageCount.ContainsKey(itemState) && response.TotalResults > 0)
                    {
                        dicPageCount[itemState] = DataConvert.ToInt(Math.Ceiling(response.TotalResults * 1.0 / pageSize));
                    }
                }

            }

            return dicPageCount;
        }

        private ItemsOnsaleGetResponse GetItemsOnsaleGetResponse(ItemsOnsaleGetRequest onsaleRequest, Sys_shop sysShop)
        {
            DefaultTopClientExtend client = DefaultTopClientExtendFactory.GetTopClient(sysShop.Id);
            ItemsOnsaleGetResponse itemsOnsaleGetResponse = client.ExecuteWithRetry(onsaleRequest);

            // An error is only logged and the response is still returned. The download loop then
            // skips it when its Items list is null or empty.
            if (itemsOnsaleGetResponse.IsError)
            {
                Log.WriteLog("淘宝查询在售商品列表接口异常" + itemsOnsaleGetResponse.ErrMsg);
            }

            return itemsOnsaleGetResponse;
        }
        private ItemsInventoryGetResponse GetItemsInventoryGetResponse(ItemsInventoryGetRequest inventoryRequest, Sys_shop sysShop)
        {
            DefaultTopClientExtend client = DefaultTopClientExtendFactory.GetTopClient(sysShop.Id);
            ItemsInventoryGetResponse itemsInventoryGetResponse = client.ExecuteWithRetry(inventoryRequest);

            // Same log-and-return handling as the on-sale query, with its own log message.
            if (itemsInventoryGetResponse.IsError)
            {
                Log.WriteLog("淘宝查询库存商品列表接口异常" + itemsInventoryGetResponse.ErrMsg);
            }

            return itemsInventoryGetResponse;
        }

        /// <summary>
        /// Both dictionaries map each value to itself, and serve as sets of distinct codes and
        /// titles.
        /// </summary>
        private void AddToItemListForTaobao(List<Item> list, ref Dictionary<string, string> dicItemCode, ref Dictionary<string, string> dicItemName)
        {
            foreach (Item goodItem in list)
            {
                // The duplicate test uses the untrimmed value, but the trimmed value is what gets
                // stored. The indexer overwrites instead of throwing, so "A1 " arriving after "A1"
                // simply rewrites the existing "A1" entry.
                if (!string.IsNullOrEmpty(goodItem.OuterId) && !dicItemCode.ContainsKey(goodItem.OuterId))
                {
                    // Trimming also writes back into the Item object from the response, not only
                    // into the dictionary.
                    goodItem.OuterId = goodItem.OuterId.Trim();
                    dicItemCode[goodItem.OuterId] = goodItem.OuterId;
                }
                if (!string.IsNullOrEmpty(goodItem.Title) && !dicItemName.ContainsKey(goodItem.Title))
                {
                    goodItem.Title = goodItem.Title.Trim();
                    dicItemName[goodItem.Title] = goodItem.Title;
                }
            }
        }
        #endregion
     }
}
