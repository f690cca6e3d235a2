/*
 * Downloads a shop's on-sale offers through the Ixvonex item API on a background thread and saves
 * them as Shop_item rows through the refresh DAO. StartDownload resets progress and starts the
 * worker. The worker asks for the total count, pages through the offers 50 at a time, maps each
 * offer, and hands the new list with the stored one to UpdateSpItemList. The _inExc flag links
 * these steps: it is set when the worker starts, checked before each page and each retry, cleared
 * by StopDownload, and cleared again when the end event fires, so that event fires at most once
 * per run. Progress and end events run on the thread that owns ToolServer.InvokeLabel.
 */
namespace Renrafen.Tool.ComModule.RefreshItemList.Service
{
    using Renrafen.CommonUtil;
    using Renrafen.Tool.ComModule.DbEntity;
    using Renrafen.Tool.ComModule.RefreshItemList.IService;
    using Renrafen.Tool.ComModule.RefreshItemList.ViewEntity;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.DbEntity;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    internal class DownloadItemListIxvonexService : CommonBaseService, IDownloadItemListService, ICommonServiceBase, IServiceBase
    {
        /// <summary>
        /// True only while a run is active. A false value stops paging, blocks retries and
        /// suppresses DownloadEnd.
        /// </summary>
        private bool _inExc = false;
        private Renrafen.Tool.ComModule.RefreshItemList.IDao.IRefreshItemListDao _refreshItemListDao = null;
        private ProgressChangedEventHandler _progressChanged;
        private DownloadEndEventHandler _downloadEnd;
        private ProgressBarViewEntity _progressBarViewEntity;
        private List<int> _itemPageCountList;

        public DownloadItemListIxvonexService(Renrafen.Tool.ComModule.RefreshItemList.IDao.IRefreshItemListDao refreshItemListDao)
        {
            this._refreshItemListDao = refreshItemListDao;
            base.RegisterDao(this._refreshItemListDao);
        }

        /// <summary>
        /// Maps each offer to a new Shop_item for the given shop and appends it to tempList. Any
        /// offer field read here has to be named in the ReturnFields requested for each page.
        /// </summary>
        private void AddToItemListForIxvonex(List<Ixvonex.Api.Domain.Offer> list, int shopId, ref IList<Shop_item> tempList)
        {
            Sys_sysSort sysSort = null;
            foreach (Ixvonex.Api.Domain.Offer offer in list)
            {
                Shop_item item = new Shop_item();
                item.Name = offer.Subject;
                item.Shopid = shopId;
                item.Onlinekey = offer.offerId.ToString();
                this.GetStateForIxvonex(offer.OfferStatus, ref item);
                List<Ixvonex.Api.Domain.ProductImage> imageList = offer.ImageList;
                if (imageList != null)
                {
                    foreach (Ixvonex.Api.Domain.ProductImage image in imageList)
                    {
                        Shop_item local2 = item;
                        // Photo starts null, so images a and b build "a," and then "a,b,". The
                        // Trim below strips the trailing comma to give "a,b".
                        local2.Photo = local2.Photo + image + ",";
                    }
                }
                if (item.Photo != null)
                {
                    item.Photo = item.Photo.Trim(new char[] { ',' });
                }
                // Every mapped item gets the same fixed Sysid, Del 0, and a modify date of the
                // moment it was mapped.
                item.Sysid = 7;
                item.Del = 0;
                item.Modifydate = new DateTime?(System.DateTime.Now);
                item.Price = new decimal?(DataConvert.ToDecimal(offer.RetailPrice));
                item.Validdate = DataConvert.ToString(offer.TermOfferProcess);
                item.Syssortkeys = offer.PostCategryId.ToString();
                // Without a details URL, the show URL is built from a fixed prefix plus the offer
                // id.
                if (!string.IsNullOrEmpty(offer.DetailsUrl))
                {
                    item.Showurl = offer.DetailsUrl;
                }
                else
                {
                    item.Showurl = "http://detail.1688.com/offer/" + offer.offerId.ToString() + ".html";
                }
                tempList.Add(item);
            }
        }

        /// <summary>
        /// Resets progress to 0 of 1 and publishes it, then runs DownloadData(object) on a
        /// background thread. The call returns at once, and the thread does not keep the process
        /// alive on exit.
        /// </summary>
        public void StartDownload(Sys_shop shop)
        {
            this.ItemPageCountList = new List<int>();
            this.ProgressBarViewEntity = new ProgressBarViewEntity();
            this.ProgressBarViewEntity.CurValue = 0;
            this.ProgressBarViewEntity.MaxValue = 1;
            this.ProgressBarViewEntity.ProgressInfo = "";
            this.ProgressBarViewEntity.TaskInfo = "正在初始化下载商品列表";
            this.FireProgressChangedThreadSafe(this.ProgressBarViewEntity);
            System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(this.DownloadData));
            thread.IsBackground = true;
            thread.Start(shop);
        }

        /// <summary>
        /// The worker thread's body. _inExc is set before any work, and the finally block raises
        /// DownloadEnd with the outcome whether the download succeeded, failed or threw. An
        /// exception is logged and leaves suc false.
        /// </summary>
        private void DownloadData(object shopObj)
        {
            bool suc = false;
            try
            {
                this._inExc = true;
                int num = 0;
                Renrafen.ToolBox.DbEntity.Sys_shop shop = shopObj as Renrafen.ToolBox.DbEntity.Sys_shop;
                suc = this.DownloadData(shop, ref num);
            }
            catch (Exception exception)
            {
                Renrafen.CommonUtil.Log.WriteLog(exception);
            }
            finally
            {
                this.FireDownloadEndThreadSafe(suc);
                if (Renrafen.ToolBox.Tool.ToolServer.InvokeLabel.InvokeRequired)
                {
                    System.Threading.Thread.CurrentThread.Abort();
                }
            }
        }

        /// <summary>
        /// Retries a failed or throwing download while the run is still active. num counts retries:
        /// calls at num 0 and 1 retry, so there are at most three attempts. A null shop returns
        /// false without retrying.
        /// </summary>
        private bool DownloadData(Renrafen.ToolBox.DbEntity.Sys_shop shop, ref int num)
        {
            try
            {
                if (shop == null)
                {
                    return false;
                }
                bool flag = this.DownloadIxvonexItemList(shop);
                if (!flag && (this._inExc && (num < 2)))
                {
                    num++;
                    flag = this.DownloadData(shop, ref num);
                }
                return flag;
            }
            catch (Exception exception)
            {
                Renrafen.CommonUtil.Log.WriteLog(exception);
                if (this._inExc && (num < 2))
                {
                    num++;
                    return this.DownloadData(shop, ref num);
                }
            }
            return false;
        }

        /// <summary>
        /// Fetches the total, walks every page and saves the collected items. Returns false when
        /// the run was stopped or when no item was collected, so an empty shop also goes through
        /// the retries in DownloadData. Returns true only after UpdateSpItemList has been called.
        /// </summary>
        private bool DownloadIxvonexItemList(Renrafen.ToolBox.DbEntity.Sys_shop sysShop)
        {
            if (sysShop == null)
            {
                return false;
            }
            int id = sysShop.Id;
            long totalCount = 0L;
            // Must stay equal to the 50 that GetPageCountForTaobao divides by, or the page count
            // and the page size disagree.
            int pageSize = 50;
            IList<Shop_item> tempList = new List<Shop_item>();
            this.ProgressBarViewEntity.ProgressInfo = "正在获取商品总数量";
            this.FireProgressChangedThreadSafe(this.ProgressBarViewEntity);
            List<int> pageCountForTaobao = this.GetPageCountForTaobao(id, ref totalCount);
            if (!this._inExc)
            {
                return false;
            }
            // The bar's maximum is the item count, not the page count.
            this.ProgressBarViewEntity.MaxValue = (int)totalCount;
            for (int i = 0; i < pageCountForTaobao.Count; i++)
            {
                for (int pageNo = 1; pageNo <= pageCountForTaobao[i]; pageNo++)
                {
                    // Checked before every request, so StopDownload takes effect between pages.
                    if (!this._inExc)
                    {
                        return false;
                    }

                    Ixvonex.Api.Request.OfferGetPublishOfferListRequest request = new Ixvonex.Api.Request.OfferGetPublishOfferListRequest();
                    request.Type = "SALE";
                    request.Page = pageNo;
                    request.PageSize = pageSize;
                    request.ReturnFields = "offerId,subject,offerStatus,imageList,retailPrice,termOfferProcess,postCategryId,detailsUrl";
                    Ixvonex.Api.Response.OfferGetPublishOfferListResponse response = Renrafen.ToolBox.Tool.ToolServer.Ixvonex.Item.PublishOfferListGet(request, id);
                    if ((response != null) && (response.Responses.Count > 0))
                    {
                        List<Ixvonex.Api.Domain.OfferResponse> responses = response.Responses;
                        List<Ixvonex.Api.Domain.Offer> list = new List<Ixvonex.Api.Domain.Offer>();
                        if (responses.Count > 0)
                        {
                            // When several responses carry a result child, the last one's offer
                            // list is used. If none does, list stays empty and nothing is added.
                            foreach (Ixvonex.Api.Domain.OfferResponse offerResponse in responses)
                            {
                                Ixvonex.Api.Domain.OfferResult result = offerResponse.Result;
                                if (result != null)
                                {
                                    Ixvonex.Api.Domain.OfferResultChild child = result.Result;
                                    if (child != null)
                                    {
                                        list = child.Offers;
                                    }
                                }
                            }
                        }
                        this.AddToItemListForIxvonex(list, id, ref tempList);
                        this.SetTaskAndProgressInfo(sysShop, pageNo + 1);
                    }
                }
            }
            this.ProgressBarViewEntity.ProgressInfo = "正在保存商品列表信息";
            this.FireProgressChangedThreadSafe(this.ProgressBarViewEntity);
            if (tempList.Count > 0)
            {
                // Loads the shop's stored items with the listed columns, so they can be passed
                // together with the new list to UpdateSpItemList.
                IList<Shop_item> originList = this._refreshItemListDao.GetSpItemListByShopIdContainsDel(sysShop.Id, new string[] { 
                "Name", "Code", "Shopid", "Onlinekey", "Listtime", "Delisttime", "State", "Onsell", "Shopsortids", "Shopsortnames", 
                "Photo", "Sysid", "Del", "Isrmd", "Nums", "Price", "Showurl", "Shipway", "Shipwayname", "Useshiptpl", 
                "Shiptplid", "Shipslow", "Shipfast", "Shipems", "Id", "Validdate", "Syssortkeys"
                 });
                this._refreshItemListDao.UpdateSpItemList(tempList, originList, sysShop.Id, sysShop.Sysid);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Requests one offer id per page only to read Total, then returns a one-element list
        /// holding the page count at 50 per page: a total of 120 gives ceil(2.4) = 3. A null
        /// response gives an empty list, so no page is fetched. A missing total leaves totalCount
        /// at 0 and gives a single entry of 0.
        /// </summary>
        private List<int> GetPageCountForTaobao(int shopId, ref long totalCount)
        {
            List<int> list = new List<int>();
            Ixvonex.Api.Request.OfferGetPublishOfferListRequest request = new Ixvonex.Api.Request.OfferGetPublishOfferListRequest();
            request.Type = "SALE";
            request.Page = 1;
            request.PageSize = 1;
            request.ReturnFields = "offerId";
            Ixvonex.Api.Response.OfferGetPublishOfferListResponse response = Renrafen.ToolBox.Tool.ToolServer.Ixvonex.Item.PublishOfferListGet(request,shopId);
            if (response != null)
            {
                List<Ixvonex.Api.Domain.OfferResponse> responses = response.Responses;
                if (responses.Count > 0)
                {
                    foreach (Ixvonex.Api.Domain.OfferResponse offerResponse in responses)
                    {
                        Ixvonex.Api.Domain.OfferResult result = offerResponse.Result;
                        if (result != null)
                        {
                            Ixvonex.Api.Domain.OfferResultChild child = result.Result;
                            if (child != null)
                            {
                                totalCount = child.Total;
                            }
                        }
                    }
                }
                list.Add(DataConvert.ToInt(Math.Ceiling((double)(((double)totalCount) / 50.0))));
            }
            return list;
        }

        /// <summary>
        /// Maps the status text to State codes 0 to 5 in the order listed. Matching is
        /// case-sensitive, and any other status, null included, leaves State as it was.
        /// </summary>
        private void GetStateForIxvonex(string state, ref Shop_item spItem)
        {
            switch (state)
            {
                case "auditing":
                    spItem.State = 0;
                    return;

                case "online":
                    spItem.State = 1;
                    return;

                case "FailAudited":
                    spItem.State = 2;
                    return;

                case "outdated":
                    spItem.State = 3;
                    return;

                case "member delete(d)":
                    spItem.State = 4;
                    return;

                case "delete":
                    spItem.State = 5;
                    return;
            }
        }

        /// <summary>
        /// Only clears the flag. The worker sees it before its next page or retry and stops, and no
        /// end event is raised for that run.
        /// </summary>
        public void StopDownload()
        {
            this._inExc = false;
        }

        private void FireDownloadEnd(bool suc)
        {
            if (this._downloadEnd != null)
            {
                this._downloadEnd(suc);
            }
        }

        /// <summary>
        /// The flag is cleared before raising, so a second call in the same run, or a call after
        /// StopDownload, raises nothing. Off the UI thread the handlers run through a blocking
        /// Invoke on ToolServer.InvokeLabel.
        /// </summary>
        private void FireDownloadEndThreadSafe(bool suc)
        {
            if (this._inExc)
            {
                this._inExc = false;
                if (Renrafen.ToolBox.Tool.ToolServer.InvokeLabel.InvokeRequired)
                {
                    FireDownloadEndDel method = new FireDownloadEndDel(this.FireDownloadEnd);
                    Renrafen.ToolBox.Tool.ToolServer.InvokeLabel.Invoke(method, new object[] { suc });
                }
                else
                {
                    this.FireDownloadEnd(suc);
                }
            }
        }

        private void FireProgressChanged(ProgressBarViewEntity viewEntity)
        {
            if (this._progressChanged != null)
            {
                this._progressChanged(viewEntity);
            }
        }

        /// <summary>
        /// Runs progress handlers on the thread that owns ToolServer.InvokeLabel and waits for
        /// them. Within a run the same entity object is passed each time and is changed again after
        /// the call.
        /// </summary>
        private void FireProgressChangedThreadSafe(ProgressBarViewEntity viewEntity)
        {
            if (Renrafen.ToolBox.Tool.ToolServer.InvokeLabel.InvokeRequired)
            {
                FireProgressChangedDel method = new FireProgressChangedDel(this.FireProgressChanged);
                Renrafen.ToolBox.Tool.ToolServer.InvokeLabel.Invoke(method, new object[] { viewEntity });
            }
            else
            {
                this.FireProgressChanged(viewEntity);
            }
        }

        /// <summary>
        /// Adds curCount to the current value and rebuilds the task text, with the shop name in
        /// quotes or no name when it is blank. While the current value does not exceed the maximum,
        /// the progress text gives total, downloaded and remaining counts; with max 120 and current
        /// 30 it shows 90 remaining. Past the maximum the progress text is cleared.
        /// </summary>
        private void SetTaskAndProgressInfo(Renrafen.ToolBox.DbEntity.Sys_shop sourceShop, int curCount)
        {
            string taskSourceName = "阿里巴巴";
            string quotedShopName = string.IsNullOrEmpty(sourceShop.Name.Trim()) ? string.Empty : ("\"" + sourceShop.Name + "\"");
            this.ProgressBarViewEntity.CurValue += curCount;
            this.ProgressBarViewEntity.TaskInfo = "正在从" + taskSourceName + "店铺" + quotedShopName + "中下载在售商品列表,请稍候";
            if (this.ProgressBarViewEntity.MaxValue < this.ProgressBarViewEntity.CurValue)
            {
                this.ProgressBarViewEntity.ProgressInfo = "";
                this.FireProgressChangedThreadSafe(this.ProgressBarViewEntity);
            }
            else
            {
                this.ProgressBarViewEntity.ProgressInfo = "共" + DataConvert.ToString(this.ProgressBarViewEntity.MaxValue) + "条商品,";
                ProgressBarViewEntity local2 = this.ProgressBarViewEntity;
                local2.ProgressInfo = local2.ProgressInfo + "已下载" + DataConvert.ToString(this.ProgressBarViewEntity.CurValue) + "条,";
                ProgressBarViewEntity entity2 = this.ProgressBarViewEntity;
                entity2.ProgressInfo = entity2.ProgressInfo + "剩余" + DataConvert.ToString(this.ProgressBarViewEntity.MaxValue - this.ProgressBarViewEntity.CurValue) + "条待下载";
                this.FireProgressChangedThreadSafe(this.ProgressBarViewEntity);
            }
        }

        /// <summary>
        /// The synchronized accessors lock on this instance while handlers are combined or removed.
        /// </summary>
        public event DownloadEndEventHandler DownloadEnd
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this._downloadEnd = (DownloadEndEventHandler)Delegate.Combine(this._downloadEnd, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this._downloadEnd = (DownloadEndEventHandler)Delegate.Remove(this._downloadEnd, value);
            }
        }

        public event ProgressChangedEventHandler ProgressChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this._progressChanged = (ProgressChangedEventHandler)Delegate.Combine(this._progressChanged, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this._progressChanged = (ProgressChangedEventHandler)Delegate.Remove(this._progressChanged, value);
            }
        }

        private ProgressBarViewEntity ProgressBarViewEntity
        {
            get
            {
                return this._progressBarViewEntity;
            }
            set
            {
                this._progressBarViewEntity = value;
            }
        }

        private List<int> ItemPageCountList
        {
            get
            {
                return this._itemPageCountList;
            }
            set
            {
                this._itemPageCountList = value;
            }
        }
    }
}
