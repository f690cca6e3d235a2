/*
 * Copies exported video files into a configured folder on worker threads and reports progress and
 * a final tally to the UI. Start loads all video details, shows the progress view, attaches its
 * own handlers, creates a fresh counter entity and starts StartExprotDetails on a new thread. That
 * thread launches ExprotVideo on a background thread and polls the shared _inExc flag once a
 * second. ExprotVideo clears the flag when success plus fail counts reach the total, and the
 * polling thread then raises ExprotVideoEnd. Both events are marshalled to the UI thread through
 * ToolServer.InvokeLabel, and the end handler hands a summary message to the export video
 * presenter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Renrafen.ToolBox.Common;
using jalrero.CreateVideo.IService;
using jalrero.CreateVideo.IView;
using jalrero.CreateVideo.IPresenter;
using jalrero.CreateVideo.DbEntity;
using System.IO;
using Renrafen.ToolBox.Tool;

namespace jalrero.CreateVideo.Presenter
{
    public class ExprotProgressPresenter : IExprotProgressPresenter
    {
        private IExprotProgressView _exprotDetailsView;
        private IExprotVideoPresenter _exprotVideoPresenter;
        private IExprotVideoService _exprotVideoService;
        /// <summary>
        /// Shared between the polling thread and the copy thread: it is true while the copy runs
        /// and is cleared by ExprotVideo once every item is counted.
        /// </summary>
        private bool _inExc = false;
        /// <summary>
        /// Holds the total, success and fail counts for one run; both worker threads update or read
        /// it.
        /// </summary>
        private CreateVideoEndViewEntity _viewEntity;
        public ExprotProgressPresenter(IExprotProgressView exprotDetailsView, IExprotVideoPresenter exprotVideoPresenter, IExprotVideoService exprotVideoService)
        {
            _exprotDetailsView = exprotDetailsView;
            _exprotVideoPresenter = exprotVideoPresenter;
            _exprotVideoService = exprotVideoService;
        }
        /// <summary>
        /// 开始导出详情开始进度
        /// </summary>
        public void Start()
        {
            IList<VideoDetails> videoDetailsList = _exprotVideoService.GetAllVideoDetails();
            // With no details, nothing is shown and no thread starts.
            if (videoDetailsList == null || videoDetailsList.Count <= 0) return;
            _exprotDetailsView.ShowView(this);
            // Handlers are removed before being added, so calling Start again keeps each event
            // firing once.
            this.ExprotVideoEnd -= new CreateVideoEndHandler(ExprotVideoDetails_CreateVideoEnd);
            this.ExprotVideoItemInfoProgressChanged -= new CreateProgressChangedHandler(ExprotVideoDetails_CreateVideoItemInfoProgressChanged);
            this.ExprotVideoEnd += new CreateVideoEndHandler(ExprotVideoDetails_CreateVideoEnd);
            this.ExprotVideoItemInfoProgressChanged += new CreateProgressChangedHandler(ExprotVideoDetails_CreateVideoItemInfoProgressChanged);

            _viewEntity = new CreateVideoEndViewEntity();
            // TotalCount is the list size; ExprotVideo compares success plus fail against it to
            // decide when the run is over.
            _viewEntity.TotalCount = videoDetailsList.Count;
            _viewEntity.SuccessCount = 0;
            _exprotDetailsView.InitialProgressBar(_viewEntity.TotalCount);
            Thread exportThread = new Thread(StartExprotDetails);
            // The list is passed as the thread's start argument and cast back in
            // StartExprotDetails.
            exportThread.Start(videoDetailsList);
        }
        public void StartExprotDetails(object obj)
        {
            IList<VideoDetails> videoEntityList = obj as IList<VideoDetails>;
            // Set before the copy thread starts so the polling loop below waits for it instead of
            // finishing at once.
            _inExc = true;
            try
            {
                if (videoEntityList.Count > 0)
                {
                    Thread videoDescImagesThread = new Thread(ExprotVideo);
                    videoDescImagesThread.IsBackground = true;
                    videoDescImagesThread.Start(videoEntityList);
                }
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog(ex.Message);
            }
            finally
            {
                // Wakes once a second and leaves only when ExprotVideo has cleared _inExc.
                while (videoEntityList != null && videoEntityList.Count > 0)
                {
                    if (_inExc == false) //退出
                        break;
                    System.Threading.Thread.Sleep(1000);
                }
                // The end event is raised only when the copy thread has finished its pass and
                // cleared the flag.
                if (!_inExc)
                {
                    FireExprotEndThreadSafe(_viewEntity);
                }
                if (Thread.CurrentThread.ThreadState != System.Threading.ThreadState.Stopped)
                {
                    Thread.CurrentThread.Abort();
                }
            }
        }

        public void ExprotVideo(object videoListitem)
        {
            //导出路径
            string exportPath = ToolServer.ConfigData.GetUserConfig("AppConfig", "MianImageVideo", "ExprotVideoPath", "");
            // The export base folder and a subfolder name come from user config, each defaulting
            // to an empty string.
            string exportDate = ToolServer.ConfigData.GetUserConfig("AppConfig", "MianImageVideo", "ExprotVideoDate", "");


            IList<VideoDetails> videoEntityList = videoListitem as IList<VideoDetails>;
            _exprotDetailsView.InitialProgressBar(videoEntityList.Count);

            // Collects only the items actually copied, for the history insert after the loop.
            IList<VideoDetails> HistoryDataList = new List<VideoDetails>();
            foreach (var videoListItem in videoEntityList)
            {
                try
                {
                    string sourceFileName = videoListItem.VideoPath;
                    //判断图片是否存在，存在的话才进行导出
                    if (!File.Exists(sourceFileName))
                    {
                        _viewEntity.FailCount += 1;
                        continue;
                    }
                    // Plain concatenation: "D:\Out\" and "batch1" give "D:\Out\batch1\". The
                    // configured base path must therefore end with its own separator.
                    string desFileName = exportPath + exportDate + "\\";
                    //判断文件夹是否存在，不存在的话，创建文件夹
                    if (!Directory.Exists(desFileName))
                    {
                        Directory.CreateDirectory(desFileName);
                    }
                    //去掉上传名称中，系统不支持的字符
                    if (!string.IsNullOrEmpty(videoListItem.Name))
                    {
                        // Removes / * : < > with the regex, then ? and \, so "a:b?c" becomes
                        // "abc". The cleaned name is written back onto the item, so the history
                        // rows carry it too.
                        string pattern = @"/|\*|:|<|>";
                        System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(pattern);
                        videoListItem.Name = reg.Replace(videoListItem.Name, "");
                        videoListItem.Name = videoListItem.Name.Replace("?", "").Replace(@"\", "");
                    }
                    string fileExtName = Path.GetExtension(sourceFileName);

                    // The source extension is kept, so name "clip" with source "x.mp4" gives
                    // "...\batch1\clip.mp4".
                    desFileName = desFileName + videoListItem.Name + fileExtName;
                    if (!string.IsNullOrEmpty(sourceFileName))
                    {
                        // Overwrite is on, so two items with the same cleaned name end up in one
                        // file, yet both count as successes.
                        File.Copy(sourceFileName, desFileName, true);
                        _viewEntity.SuccessCount += 1;
                        HistoryDataList.Add(videoListItem);
                    }
                }
                catch (Exception ex)
                {
                    _viewEntity.FailCount += 1;
                    Renrafen.CommonUtil.Log.WriteLog("导出主图视频" + ex.Message);
                }
            }
            // Each item adds one to either SuccessCount or FailCount. With 10 items, 8 copied and
            // 2 failed, 8 + 2 reaches TotalCount 10 and the flag is cleared. Progress is raised in
            // both branches.
            if (_viewEntity.SuccessCount + _viewEntity.FailCount < _viewEntity.TotalCount)
            {
                FireExprotItemInfoProgressChangedThreadSafe(_viewEntity);
            }
            else
            {
                FireExprotItemInfoProgressChangedThreadSafe(_viewEntity);
                _inExc = false;
            }
            // Only copied items are stored in history; this insert runs on the copy thread after
            // the flag may already be cleared.
            _exprotVideoService.InsertHistoryDataByTransferList(HistoryDataList);
        }
        public event CreateProgressChangedHandler ExprotVideoItemInfoProgressChanged;
        public event CreateVideoEndHandler ExprotVideoEnd;
        private void ExprotVideoDetails_CreateVideoItemInfoProgressChanged(CreateVideoEndViewEntity viewEntiy)
        {
            // The bar value is the number of items handled so far, counting successes and failures
            // alike.
            _exprotDetailsView.SetProgressBar(viewEntiy.SuccessCount + viewEntiy.FailCount);
        }
        private void ExprotVideoDetails_CreateVideoEnd(CreateVideoEndViewEntity viewEntiy)
        {
            // The message text is built from the success and fail counts of the finished run.
            _exprotVideoPresenter.Start("成功导出" + viewEntiy.SuccessCount + "条，失败" + viewEntiy.FailCount + "条");
        }

        private void FireExprotEnd(CreateVideoEndViewEntity viewEntity)
        {
            if (ExprotVideoEnd != null) ExprotVideoEnd(viewEntity);
        }

        private void FireExprotEndThreadSafe(CreateVideoEndViewEntity viewEntity)
        {
            // Invoke runs the handlers on the UI thread and blocks the worker until they return.
            // When already on the UI thread, the event is raised directly.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireCreateEndDel dd = new FireCreateEndDel(FireExprotEnd);
                ToolServer.InvokeLabel.Invoke(dd, new object[] { viewEntity });
                return;
            }
            FireExprotEnd(viewEntity);
        }

        private void FireExprotItemInfoProgressChanged(CreateVideoEndViewEntity viewEntity)
        {
            if (ExprotVideoItemInfoProgressChanged != null) ExprotVideoItemInfoProgressChanged (viewEntity);
        }

        private void FireExprotItemInfoProgressChangedThreadSafe(CreateVideoEndViewEntity viewEntity)
        {
            // Uses the same marshalling as the end event, here for the progress event.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                CreateFireProgressChangedDel dd = new CreateFireProgressChangedDel(FireExprotItemInfoProgressChanged);
                ToolServer.InvokeLabel.Invoke(dd, new object[] { viewEntity });
                return;
            }
            FireExprotItemInfoProgressChanged(viewEntity);
        }
    }
}
