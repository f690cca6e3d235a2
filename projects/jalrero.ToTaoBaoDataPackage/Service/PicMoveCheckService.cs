/*
 * Checks on a background thread which items of a task have descriptions with pictures that need
 * moving, and reports progress and the result to the UI. StartCheck runs PicMoveCheck on a new
 * thread, which loads the task's item ids and items. For each item it then reads the description
 * and asks CheckItemContentPic whether pictures need moving and how many can move. Every event is
 * raised through a ThreadSafe wrapper that passes the call to ToolServer.InvokeLabel when the
 * calling thread is not its own. _inExc is shared by the worker and Stop: Stop clears it and the
 * loop returns at the next item.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using jalrero.ToTaoBaoDataPackage.IDao;
using jalrero.ToTaoBaoDataPackage.DbEntity;
using Renrafen.ToolBox.Common;
using jalrero.ToTaoBaoDataPackage.IService;
using System.Threading;
using NetDimension.Weibo;
using Renrafen.CommonUtil;
using jalrero.ToTaoBaoDataPackage.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.ToTaoBaoDataPackage.Service
{
    public class PicMoveCheckService : IService.IPicMoveCheckService, Renrafen.ToolBox.Common.IServiceBase
    {
        #region 变量定义
        private OAuth _oAuth = new OAuth("YOUR_WEIBO_APP_KEY",
                                         "YOUR_WEIBO_APP_SECRET",
                                         "http://www.picmove.example"); 
        private bool _inExc = false;
        private IPicMoveCheckDao _picMoveCheckDao;
        private IPicMoveService _picMoveService;
        #endregion

        #region 事件
        public event PicMoveCheckProgressChangedEventHandler PicMoveCheckProgressChanged;
        public event PicMoveCheckEndEventHandler PicMoveCheckEnd;
        public event InitalPicMoveCheckEventHandler InitalPicMoveCheckEventHanlder;
        #endregion

        #region 构造函数
        public PicMoveCheckService(IPicMoveCheckDao PicMoveCheckDao)
        {
            this._picMoveCheckDao = PicMoveCheckDao;
        }
        #endregion

        #region 事件触发方法
        /// <summary>
        /// Handlers run on the thread that owns InvokeLabel. When the caller is already on that
        /// thread, the handler is called directly.
        /// </summary>
        private void InitalPicMoveCheckThreadSafe(ProgressBarViewEntity viewEntity)
        {
            if (Renrafen.ToolBox.Tool.ToolServer.InvokeLabel.InvokeRequired)
            {
                InitalPicMoveCheck method = new InitalPicMoveCheck(this.InitalPicMoveCheck);
                Renrafen.ToolBox.Tool.ToolServer.InvokeLabel.Invoke(method, new object[] { viewEntity });
            }
            else
            {
                this.InitalPicMoveCheck(viewEntity);
            }
        }

        public void InitalPicMoveCheck(ProgressBarViewEntity viewEntity)
        {
            if (InitalPicMoveCheckEventHanlder != null)
            {
                this.InitalPicMoveCheckEventHanlder(viewEntity);
            }
        }

        private void FirePicMoveCheckProgressChangedThreadSafe(ProgressBarViewEntity viewEntity)
        {
            if (Renrafen.ToolBox.Tool.ToolServer.InvokeLabel.InvokeRequired)
            {
                FireProgressChanged method = new FireProgressChanged(this.FirePicMoveCheckProgressChanged);
                Renrafen.ToolBox.Tool.ToolServer.InvokeLabel.Invoke(method, new object[] { viewEntity });
            }
            else
            {
                this.FirePicMoveCheckProgressChanged(viewEntity);
            }
        }

        private void FirePicMoveCheckProgressChanged(ProgressBarViewEntity viewEntity)
        {
            if (this.PicMoveCheckProgressChanged != null)
            {
                this.PicMoveCheckProgressChanged(viewEntity);
            }
        }

        private void FirePicMoveCheckEndThreadSafe(Dictionary<int, string> dicItemIdAndNeedMovePicCount,Sp_task spTask)
        {
            // Cleared before dispatch, so the service counts as idle by the time PicMoveCheckEnd
            // handlers run, whether the check finished or failed.
            _inExc = false;
            if (Renrafen.ToolBox.Tool.ToolServer.InvokeLabel.InvokeRequired)
            {
                FirePicMoveCheckEnd method = new FirePicMoveCheckEnd(this.FirePicMoveCheckEnd);
                Renrafen.ToolBox.Tool.ToolServer.InvokeLabel.Invoke(method, new object[] { dicItemIdAndNeedMovePicCount, spTask });
            }
            else
            {
                this.FirePicMoveCheckEnd(dicItemIdAndNeedMovePicCount, spTask);
            }
        }

        private void FirePicMoveCheckEnd(Dictionary<int, string> dicItemIdAndNeedMovePicCount, Sp_task spTask)
        {
            if (this.PicMoveCheckEnd != null)
            {
                this.PicMoveCheckEnd(dicItemIdAndNeedMovePicCount, spTask);
            }
        }
        #endregion

        #region 属性
        /// <summary>
        /// Resolved lazily from ObjectGetter on first use and kept for later calls.
        /// </summary>
        public IPicMoveService PicMoveService
        {
            get
            {
                if (this._picMoveService == null)
                {
                    this._picMoveService = ObjectGetter.GetService<IPicMoveService>();
                }
                return _picMoveService;
            }
        }
        #endregion

        #region IPicMoveCheckService 成员
        public IList<int> GetItemIdForTaskId(Sp_task spTask)
        {
            return _picMoveCheckDao.GetItemIdForTaskId(spTask.Id);
        }

        public Dictionary<int, Sp_item> GetDicItemIdAndSpItem(Dictionary<int, string> dicItemIdAndNeedMovePicCount)
        {
            return _picMoveCheckDao.GetDicItemIdAndSpItem(dicItemIdAndNeedMovePicCount);
        }


        /// <summary>
        /// Only clears the flag. The worker notices it at the start of its next item and returns
        /// without raising PicMoveCheckEnd.
        /// </summary>
        public void Stop()
        {
            _inExc = false;
        }

        /// <summary>
        /// Returns at once, and results arrive only through the events. Each call starts its own
        /// thread, and all threads share _inExc.
        /// </summary>
        public void StartCheck(Sp_task spTask)
        {
            Thread thread = new Thread(PicMoveCheck);
            thread.Start(spTask);
        }
        #endregion

        /// <summary>
        /// Takes object so it fits ParameterizedThreadStart. Any exception is logged and the end
        /// event is then raised with no items.
        /// </summary>
        public void PicMoveCheck(object spTask)
        {
            // The scan fills thisNeedMoveItem, which is copied into this dictionary just before
            // the end event. The values are picture counts stored as strings.
            Dictionary<int, string> dicItemIdAndNeedMovePicCount = new Dictionary<int, string>();
            Dictionary<int, string> thisNeedMoveItem = new Dictionary<int, string>();

            int count = 0;
            // Set before the end event is raised, so an exception thrown from an end handler is
            // logged without the end event being raised a second time.
            bool endFired = false;
            var picSpaceType = PicMoveViewEntity.PicSpaceTypeEnum.WAIFRAME_HTTPRUL;
            try
            {
                Sp_task task = spTask as Sp_task;
                _inExc = true;

                int progressCount = 0;
                IList<int> itemIdList = this.GetItemIdForTaskId(task);
                IList<Sp_item> spItemList = PicMoveService.GetItemList(itemIdList);
                // Takes the shop from the first item, assuming all items share one shop; an empty
                // task throws here, is logged and ends with no items.
                Renrafen.ToolBox.DbEntity.Sys_shop shop = ToolServer.ShopData.GetShopById(spItemList[0].Shopid);
                ProgressBarViewEntity pbarViewEntity = new ProgressBarViewEntity();
                pbarViewEntity.MaxValue = spItemList.Count;
                pbarViewEntity.CurValue = progressCount;
                this.SetTaskAndProgressInfo(ref pbarViewEntity);
                this.InitalPicMoveCheckThreadSafe(pbarViewEntity);
                Thread.Sleep(1000);
                this.FirePicMoveCheckProgressChangedThreadSafe(pbarViewEntity);
                foreach (Sp_item item in spItemList)
                {
                    // A stopped check returns here. The finally block still runs, but no end event
                    // is raised.
                    if (!_inExc)
                    {
                        return;
                    }
                    Sp_itemContent content = this.PicMoveService.GetItemContent(item.Id);
                    //如果宝贝描述不为null
                    if (content != null && !string.IsNullOrEmpty(content.Content))
                    {
                        // count is overwritten only for items that need moving. An item with 3
                        // movable pictures is stored with the value "3".
                        bool needMovePic = CheckItemContentPic.NeedMovePhoto(content.Content, shop);
                        if (needMovePic)
                        {
                            count = CheckItemContentPic.GetPhotoNumWhichCanMove(content.Content, picSpaceType, shop,false);
                            thisNeedMoveItem[item.Id] = count.ToString();
                        }
                        // Progress advances only for items with a non-empty description, so
                        // CurValue can finish below MaxValue when some items have none.
                        pbarViewEntity = new ProgressBarViewEntity();
                        progressCount++;
                        pbarViewEntity.MaxValue = spItemList.Count;
                        pbarViewEntity.CurValue = progressCount;
                        this.SetTaskAndProgressInfo(ref pbarViewEntity);
                        this.FirePicMoveCheckProgressChangedThreadSafe(pbarViewEntity);
                    }
                }

                if (thisNeedMoveItem.Count > 0)
                {
                    foreach (var item in thisNeedMoveItem)
                    {
                        dicItemIdAndNeedMovePicCount[item.Key] = item.Value;
                    }
                }
                endFired = true;
                this.FirePicMoveCheckEndThreadSafe(dicItemIdAndNeedMovePicCount, task);

            }
            catch (Exception exc)
            {
                Log.WriteLog(exc);
                _inExc = false;
                if (!endFired)
                {
                    // Failures anywhere, including an empty item list, end with an empty
                    // dictionary. spTask as Sp_task gives null when the argument was not a task.
                    this.FirePicMoveCheckEndThreadSafe(new Dictionary<int, string>(), spTask as Sp_task);
                }
            }
            finally
            {
                // On a thread other than InvokeLabel's, the worker ends by aborting itself. When
                // it runs on that thread, it simply returns.
                if (Renrafen.ToolBox.Tool.ToolServer.InvokeLabel.InvokeRequired)
                {
                    System.Threading.Thread.CurrentThread.Abort();
                }
            }
        }

        /// <summary>
        /// Rebuilds the text fields from MaxValue and CurValue. Values 10 and 3 give
        /// 共10条商品需检测,剩余7条待检测, and a CurValue above MaxValue leaves ProgressInfo empty.
        /// </summary>
        private void SetTaskAndProgressInfo(ref ProgressBarViewEntity pBarViewEntity)
        {
            pBarViewEntity.TaskInfo = "正在检测哪些商品需要图片搬家，请稍候";
            if (pBarViewEntity.MaxValue < pBarViewEntity.CurValue)
            {
                pBarViewEntity.ProgressInfo = "";
                return;
            }
            pBarViewEntity.ProgressInfo = "共" + DataConvert.ToString(pBarViewEntity.MaxValue) + "条商品需检测,";
            pBarViewEntity.ProgressInfo += "剩余" + DataConvert.ToString(pBarViewEntity.MaxValue - pBarViewEntity.CurValue) + "条待检测";
        }
    }
}
