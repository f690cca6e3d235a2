// BatchDeleteOrderListPresenter: no part of this tool holds it; written after the Taobao order tool's BatchDeleteOrderListPresenter (projects/jalrero.OrderPrint/Presenter/BatchDeleteOrderListPresenter.cs), in this tool's namespace.
using System;
using Renrafen.ToolBox.Common;
using jalrero.AliC2MOrderPrint.IPresenter;
using jalrero.AliC2MOrderPrint.View;
using jalrero.AliC2MOrderPrint.IService;
using jalrero.AliC2MOrderPrint.DbEntity;

namespace jalrero.AliC2MOrderPrint.Presenter
{
    /// <summary>
    /// Presenter for deleting all orders of one shop older than a chosen time, with progress driven
    /// by service events.
    /// </summary>
    public class BatchDeleteOrderListPresenter:IBatchDeleteOrderListPresenter
    {
        #region 字段
        /// <summary>
        /// 订单总数
        /// </summary>
        int count;

        /// <summary>
        /// 店铺ID
        /// </summary>
        private int _shopid;
        #endregion

        #region 界面接口
        private BatchDeleteOrderListView _deleteOrderListView;
        #endregion

        #region 业务接口
        private IBatchDeleteOrderListService _batchDeleteOrderListService;
        #endregion

        #region   构造函数
        public BatchDeleteOrderListPresenter()
        { 
        
        }
        #endregion  
  
        #region   属性
       /// <summary>
        /// 业务类
        /// </summary>
        private  IBatchDeleteOrderListService Service
        {
            get
            {
                if (_batchDeleteOrderListService == null)
                {
                    // Handlers are attached only when the service is first created, so each event
                    // fires once per change; after Dispose clears the field, the next access
                    // builds a new service and attaches them again.
                    _batchDeleteOrderListService = ObjectGetter.GetService<IBatchDeleteOrderListService>();
                    _batchDeleteOrderListService.CheckProgressChanged += new ProgressChanged(_batchDeleteOrderListService_CheckProgressChanged);
                    _batchDeleteOrderListService.UpdateFinished += new DeleteFinished(_batchDeleteOrderListService_UpdateFinished);
                }
                return _batchDeleteOrderListService;
            }
        }

        /// <summary>
        /// 界面
        /// </summary>
        public BatchDeleteOrderListView View
        {
            get
            {
                if (_deleteOrderListView == null)
                {
                    _deleteOrderListView = new BatchDeleteOrderListView();
                    // The view calls back into this presenter, so the link is set as soon as the
                    // view is built.
                    _deleteOrderListView.Presenter = this;
                }
                return _deleteOrderListView;
            }
        }
        #endregion

        #region   方法

        /// <summary>
        /// 显示界面
        /// </summary>
        public void Start(int shopid)
        {
            // Must be set before the dialog opens, because OnDeleteOrderList reads it for both the
            // count and the delete.
            _shopid = shopid;
            View.InitialView();
            View.ShowDialog();
        }

        /// <summary>
        /// 关闭窗体
        /// </summary>
        public void Stop()
        {
            Service.Stop();
        }

        /// <summary>
        /// 删除按钮事件
        /// </summary>
        /// <param name="deadLineTime"></param>
        public void OnDeleteOrderList(string deadLineTime)
        {
            // The count is taken before deleting so the progress bar gets its maximum; orders
            // added between the count and the delete are not reflected in it.
            count = Service.GetOrderListCount(deadLineTime, _shopid);
            View.InitialProgress("正在删除订单,请稍候......",count, 0);
            // Flag is set before the delete starts and cleared in the finished handler, so it
            // stays true while the service works.
            View.Flag = true;
            Service.DeleteOrderList(deadLineTime, _shopid);
            // Logged right after the delete call returns, using the count taken earlier rather
            // than a count of rows actually removed.
            Renrafen.CommonUtil.Log.WriteLog("淘宝天猫平台：删除历史订单，删除" + deadLineTime + "之前的所有订单，总订单数:" + count.ToString() + "。操作时间：" + DateTime.Now.ToString());
        }

        /// <summary>
        /// 删除完成的相应方法
        /// </summary>
        /// <param name="curValue"></param>
        /// <param name="progressInfo"></param>
        private void _batchDeleteOrderListService_UpdateFinished(int curValue, string progressInfo)
        {
            View.Flag = false;
            // Resets the progress range to zero before the final value is shown, then re-enables
            // the delete button so another cutoff can be chosen.
            View.InitialProgress("删除成功，您可以重新选择时间继续删除，或者点击取消关闭窗体", 0, 0);
            View.SetProgress(curValue, progressInfo);
            View.setDeleteVisble(true);
        }
        /// <summary>
        /// 处理进度的方法
        /// </summary>
        /// <param name="curValue"></param>
        /// <param name="progressInfo"></param>
        private void _batchDeleteOrderListService_CheckProgressChanged(int curValue, string progressInfo)
        {
            View.SetProgress(curValue, progressInfo);
        }
        /// <summary>
        /// 释放
        /// </summary>
        public void Dispose()
        {
            View.Dispose();
            _batchDeleteOrderListService =null;
            // Runs after View.Dispose, so the getter returns the disposed form rather than
            // building a new one.
            View.Presenter = null;
        }
        #endregion 
    }
}
