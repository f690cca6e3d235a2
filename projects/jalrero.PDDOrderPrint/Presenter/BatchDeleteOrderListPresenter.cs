/*
 * Drives a modal dialog that deletes every order of one shop placed before a chosen cutoff. Start
 * records the shop id and shows the form. OnDeleteOrderList counts the matching orders, sizes the
 * progress bar to that count and asks the service to delete them. The service reports progress and
 * completion through two events, and this presenter turns them into progress updates and a
 * finished state on the form. The service is fetched lazily and subscribed once, at the moment it
 * is created.
 */
using System.Windows.Forms;
using jalrero.PDDOrderPrint.IPresenter;
using jalrero.PDDOrderPrint.IService;
using jalrero.PDDOrderPrint.View;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using System;

namespace jalrero.PDDOrderPrint.Presenter
{
  public  class BatchDeleteOrderListPresenter:IBatchDeleteOrderListPresenter
    {

      /// <summary>
      /// Number of orders matched by the last delete request; used for the progress maximum and the
      /// log entry.
      /// </summary>
      private int count=0;
      /// <summary>
      /// Set by Start; OnDeleteOrderList filters by it, so Start must run first.
      /// </summary>
      private int _shopid;


      public BatchDeleteOrderListPresenter() { }

        private BatchDeleteOrderListView _deleteOrderListView;

        private IBatchDeleteOrderListService _batchDeleteOrderListService;


        /// <summary>
        /// Event handlers are attached only when the service is created, so they are never added
        /// twice to the same instance.
        /// </summary>
        private IBatchDeleteOrderListService Service
        {
            get
            {
                if (_batchDeleteOrderListService==null)
                {
                    _batchDeleteOrderListService = ObjectGetter.GetService<IBatchDeleteOrderListService>();
                    _batchDeleteOrderListService.CheckProgressChanged += _batchDeleteOrderListService_CheckProgressChanged;
                    _batchDeleteOrderListService.UpdateFinished += _batchDeleteOrderListService_UpdateFinished;
                }
                return _batchDeleteOrderListService;
            }
        }

        public BatchDeleteOrderListView View
        {
            get
            {
                if (_deleteOrderListView == null)
                {
                    _deleteOrderListView = new BatchDeleteOrderListView();
                    _deleteOrderListView.Presenter = this;
                }
                return _deleteOrderListView;
            }
        }
        

        /// <summary>
        /// 打开窗体
        /// </summary>       
        public void Start(int shopid)
        {
            // Stored before the dialog opens because ShowDialog blocks until the form closes.
            _shopid = shopid;
            View.InitialView();
            View.ShowDialog();
        }

        /// <summary>
        /// 停止删除订单
        /// </summary>
        public void Stop()
        {
            // Goes through the Service getter, so if no service exists yet, one is created and
            // subscribed before Stop is called on it.
            Service.Stop();
        }


        //删除所选店铺的截至日期之前的全部订单

        ///<para name="deadLineTime">截止日期</para>        
        public void OnDeleteOrderList(string deadLineTime)
        {
            // The count is read before deleting so the progress bar maximum matches the number of
            // orders to remove.
            count=Service.GetOrderListCount(deadLineTime,_shopid);
            View.InitialProgress("正在删除订单,请稍候......", count, 0); ;
            // The form raises Flag while a deletion is under way; the completion handler lowers it
            // again.
            View.Flag = true;
            Service.DeleteOrderList(deadLineTime,_shopid);
            Log.WriteLog("拼多多平台：删除历史订单，删除"+deadLineTime+"之前的所有订单，总订单数:"+count.ToString()+"。操作时间："+DateTime.Now.ToString());
        }

        /// <summary>
        /// 更新完毕
        /// </summary>
        /// <param name="curValue"></param>
        /// <param name="progressInfo"></param>
        void _batchDeleteOrderListService_UpdateFinished(int curValue, string progressInfo)
        {
          
                // Resets the bar to a zero range, shows the final value and text, and re-enables
                // deleting so another cutoff can be processed.
                View.Flag = false;
                View.InitialProgress("删除成功，您可以重新选择时间继续删除，或者点击取消关闭窗体", 0, 0);
                View.SetProgress(curValue, progressInfo);
                View.setDeleteVisble(true);
          
            
        }

        /// <summary>
        /// 当检查进度发生变化时，实时更新进度
        /// </summary>
        /// <param name="curValue">当前的检查进度值</param>
        /// <param name="progressInfo">当前的检查进度信息</param>
        void _batchDeleteOrderListService_CheckProgressChanged(int curValue, string progressInfo)
        {
            View.SetProgress(curValue, progressInfo);
        }

        #region IPresenterBase 成员

        /// <summary>
        /// Clears the cached service so a later use creates and subscribes a new one.
        /// </summary>
        public void Dispose()
        {
            View.Dispose();
            _batchDeleteOrderListService = null;
            View.Presenter = null;
        }

        #endregion
    }
}
