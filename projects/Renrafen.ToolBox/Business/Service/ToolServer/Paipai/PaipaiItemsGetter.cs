/*
 * Collects the distinct item codes and item names of a Paipai seller's listings.
 * DownloadPaipaiItemList first calls GetPageCountForPaipai, which asks the platform for one item
 * per tracked state (on sale and in stock) just to read the total count and turn it into a page
 * count. It then walks every page of each state at 40 items per page and merges each page into two
 * dictionaries. All platform calls go through GetSellerSearchItemListResponse, which makes up to
 * two attempts, and each enum state is mapped to an API state code before it is sent.
 */
using System;
using System.Collections.Generic;
using Open.Paipai.Request;
using Open.Paipai.Response;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Service.ToolServer.Paipai;
using Open.Paipai.Business;



namespace Renrafen.ToolBox.Business.Service.ToolServer.Paipai
{
    /// <summary>
    /// 拍拍商品获取
    /// </summary>
    class PaipaiItemsGetter
    {
        #region  商品状态枚举

        /// <summary>
        /// Local item states; their numeric values are not the codes the API expects, which come
        /// from GetItemStateForPaipai.
        /// </summary>
        private enum PaipaiItemStateEnum
        {
            /// <summary>
            /// 所有类型
            /// </summary>
            None = 0,
            /// <summary>
            /// 销售
            /// </summary>
            Onsale = 1,
            /// <summary>
            /// 在库
            /// </summary>
            Instock = 2,
            /// <summary>
            /// 常规下架
            /// </summary>
            RegularShelved = 3,
            /// <summary>
            /// 从未上架
            /// </summary>
            NeverOnShelf = 4,
            /// <summary>
            /// 售罄下架
            /// </summary>
            SoldOut = 5,
            /// <summary>
            /// 下架
            /// </summary>
            OffShelf = 6,
            /// <summary>
            /// 待上架
            /// </summary>
            ForShelved = 7,
            /// <summary>
            /// 违规下架
            /// </summary>
            ViolationOffShelf = 8
        }

        #endregion

        #region 商品状态，主要用于查询和展现
        /// <summary>
        /// 获取商品查询状态
        /// </summary>
        /// <param name="itemState"></param>
        /// <returns></returns>
        private int? GetItemStateForPaipai(PaipaiItemStateEnum itemState)
        {
            // Most states map to different API codes: OffShelf (6) is sent as 3, ForShelved (7) as
            // 5, RegularShelved (3) as 6, NeverOnShelf (4) as 7, SoldOut (5) as 8 and
            // ViolationOffShelf (8) as 9; None, Onsale and Instock keep 0, 1 and 2.
            switch (itemState)
            {
                case PaipaiItemStateEnum.None:
                    return 0;
                case PaipaiItemStateEnum.Onsale:
                    return 1;
                case PaipaiItemStateEnum.Instock:
                    return 2;
                case PaipaiItemStateEnum.OffShelf:
                    return 3;
                case PaipaiItemStateEnum.ForShelved:
                    return 5;
                case PaipaiItemStateEnum.RegularShelved:
                    return 6;
                case PaipaiItemStateEnum.NeverOnShelf:
                    return 7;
                case PaipaiItemStateEnum.SoldOut:
                    return 8;
                case PaipaiItemStateEnum.ViolationOffShelf:
                    return 9;
                // Reached only for values outside the enum.
                default:
                    return -1;
            }
        }

        /// <summary>
        /// 商品查询状态枚举列表
        /// </summary>
        private IList<PaipaiItemStateEnum> ItemStateEnumList
        {
            get
            {
                // A new list is built on every read, holding only Onsale and Instock in that
                // order; this order decides which state is counted and downloaded first.
                IList<PaipaiItemStateEnum> itemStateEnumList = new List<PaipaiItemStateEnum>();
                itemStateEnumList.Add(PaipaiItemStateEnum.Onsale);
                itemStateEnumList.Add(PaipaiItemStateEnum.Instock);
                return itemStateEnumList;
            }
        }

        #endregion

        #region 获取页数
        /// <summary>
        /// 获取页数
        /// </summary>
        /// <param name="sysShop"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        private Dictionary<PaipaiItemStateEnum, int> GetPageCountForPaipai(Sys_shop sysShop, int pageSize)
        {
            Dictionary<PaipaiItemStateEnum, int> dicPageCount = new Dictionary<PaipaiItemStateEnum, int>();
            foreach (PaipaiItemStateEnum item in ItemStateEnumList)
            {
                // None is not in the current list, so this skip only matters if it is added.
                if (item == PaipaiItemStateEnum.None)
                {
                    continue;
                }
                SellerSearchItemListDTO dto = new SellerSearchItemListDTO();
                dto.PageIndex = 1;
                // A page size of 1 keeps the probe small; only CountTotal from the response is
                // used.
                dto.PageSize = 1;
                dto.ItemState = GetItemStateForPaipai(item);
                dto.SellerUin = DataConvert.ToLong(sysShop.Username);

                SellerSearchItemListRequest request = new SellerSearchItemListRequest(dto);
                SellerSearchItemListResponse response = GetSellerSearchItemListResponse(request, sysShop);
                // A state whose count request returns null gets no entry, and the downloader then
                // skips it.
                if (response == null)
                {
                    continue;
                }

                if (!dicPageCount.ContainsKey(item) && response.CountTotal > 0)
                {
                    // Pages are rounded up: with pageSize 40 and 85 items, 85 / 40.0 = 2.125
                    // becomes 3 pages; states with no items get no entry.
                    dicPageCount[item] = DataConvert.ToInt(Math.Ceiling(response.CountTotal / (pageSize * 1.0)));
                }
            }
            return dicPageCount;
        }

        #endregion

        #region 下载商品列表

        /// <summary>
        /// 下载商品列表
        /// </summary>
        /// <param name="sysShop"></param>
        /// <param name="dicItemCode"></param>
        /// <param name="dicItemName"></param>
        public void DownloadPaipaiItemList(Sys_shop sysShop, out Dictionary<string, string> dicItemCode, out Dictionary<string, string> dicItemName)
        {
            // The out dictionaries are created before the null check, so callers receive empty
            // rather than null dictionaries.
            dicItemCode = new Dictionary<string, string>();
            dicItemName = new Dictionary<string, string>();
            if (sysShop == null)
            {
                return;
            }
            // This size is passed to GetPageCountForPaipai so the page count matches the page size
            // requested below; with different sizes, pages would be missed or requested past the
            // end.
            int pageSize = 40;
            Dictionary<PaipaiItemStateEnum, int> dicPageCount = GetPageCountForPaipai(sysShop, pageSize);
            foreach (PaipaiItemStateEnum item in ItemStateEnumList)
            {
                if (!dicPageCount.ContainsKey(item))
                {
                    continue;
                }
                for (int pageIndex = 1; pageIndex <= dicPageCount[item]; pageIndex++)
                {
                    SellerSearchItemListDTO dto = new SellerSearchItemListDTO();
                    dto.PageIndex = pageIndex;
                    dto.PageSize = pageSize;
                    dto.ItemState = GetItemStateForPaipai(item);
                    dto.SellerUin = DataConvert.ToLong(sysShop.Username);

                    SellerSearchItemListRequest request = new SellerSearchItemListRequest(dto);
                    SellerSearchItemListResponse response = GetSellerSearchItemListResponse(request, sysShop);
                    // An empty or failed page is skipped without stopping the loop, so later pages
                    // are still requested.
                    if (response == null || response.ItemList == null || response.ItemList.Count == 0)
                    {
                        continue;
                    }

                    //添加到列表
                    AddToItemListForPaipai(response.ItemList, ref dicItemCode, ref dicItemName);
                }
            }
        }

        #endregion

        #region 获取页数
        /// <summary>
        /// 获取页数
        /// </summary>
        /// <param name="sysShop"></param>
        /// <param name="totalCount"></param>
        /// <returns></returns>
        private Dictionary<PaipaiItemStateEnum, int> GetPageCountForPaipai(Sys_shop sysShop, ref long totalCount)
        {
            Dictionary<PaipaiItemStateEnum, int> dicPageCount = new Dictionary<PaipaiItemStateEnum, int>();
            foreach (PaipaiItemStateEnum item in ItemStateEnumList)
            {
                if (item == PaipaiItemStateEnum.None)
                {
                    continue;
                }
                SellerSearchItemListDTO dto = new SellerSearchItemListDTO();
                dto.PageIndex = 1;
                dto.PageSize = 1;
                dto.ItemState = GetItemStateForPaipai(item);
                dto.SellerUin = DataConvert.ToLong(sysShop.Username);

                SellerSearchItemListRequest request = new SellerSearchItemListRequest(dto);
                SellerSearchItemListResponse response = GetSellerSearchItemListResponse(request, sysShop);
                if (response == null)
                {
                    continue;
                }
                // Adds to whatever the caller passed in rather than resetting it: starting from 0
                // with 85 on-sale and 12 in-stock items, totalCount ends at 97.
                totalCount += response.CountTotal;
                if (!dicPageCount.ContainsKey(item) && response.CountTotal > 0)
                {
                    // Page size is fixed at 40 here, the same size DownloadPaipaiItemList uses; 12
                    // items give one page.
                    dicPageCount[item] = DataConvert.ToInt(Math.Ceiling(response.CountTotal / 40.0));
                }
            }
            return dicPageCount;
        }
        #endregion


        #region 拍拍商品列表查询
        /// <summary>
        /// 拍拍商品列表查询
        /// </summary>
        /// <param name="request"></param>
        /// <param name="sysShop"></param>
        /// <returns></returns>
        private SellerSearchItemListResponse GetSellerSearchItemListResponse(SellerSearchItemListRequest request, Sys_shop sysShop)
        {
            Open.Paipai.Business.Item item = new Open.Paipai.Business.Item();
            // The token is fetched once and reused for both attempts.
            PaiPaiToken paiPaiToken = PaiPaiTokenGetter.GetPaiPaiToken(sysShop);
            SellerSearchItemListResponse response = null;
            // The condition increments after comparing, so the body runs twice, with index 1 and
            // then 2 inside it.
            for (int index = 0; index++ < 2; )
            {
                response = item.GetSellerSearchItemList(request, paiPaiToken);
                // Only a response with at least one item ends the loop early, and it is returned
                // even when flagged as an error, after logging the attempt number and message. A
                // null or empty result is retried once and the last one, possibly null, is
                // returned, so a state with no items costs two calls.
                if (response != null && response.ItemList != null && response.ItemList.Count > 0)
                {
                    if (response.IsError)
                    {
                        Log.WriteLog("拍拍查询商品列表接口异常" + index + "次。" + response.ErrMsg);
                    }
                    return response;
                }
            }
            return response;
        }
        #endregion

        /// <summary>
        /// 添加到列表(拍拍)
        /// </summary>
        /// <param name="list"></param>
        /// <param name="dicItemCode"></param>
        /// <param name="dicItemName"></param>
        private void AddToItemListForPaipai(List<Open.Paipai.Response.Item> list, ref Dictionary<string, string> dicItemCode, ref Dictionary<string, string> dicItemName)
        {
            foreach (Open.Paipai.Response.Item item in list)
            {
                // The duplicate check uses the untrimmed code but the stored key is trimmed, so "A
                // " after "A" passes the check and overwrites key "A" with the same value; the
                // indexer, unlike Add, does not throw on an existing key.
                if (!string.IsNullOrEmpty(item.ItemLocalCode) && !dicItemCode.ContainsKey(item.ItemLocalCode))
                {
                    // The trimmed value is written back to the response item itself.
                    item.ItemLocalCode = item.ItemLocalCode.Trim();
                    dicItemCode[item.ItemLocalCode] = item.ItemLocalCode;
                }
                // Names follow the same check-then-trim rule as codes.
                if (!string.IsNullOrEmpty(item.ItemName) && !dicItemName.ContainsKey(item.ItemName))
                {
                    item.ItemName = item.ItemName.Trim();
                    dicItemName[item.ItemName] = item.ItemName;
                }
            }
        }
    }
}
