/*
 * Drives the batch seller-note edit dialog. Start loads the orders and their flag images, shows
 * the modal view and re-reads the orders after it closes. While the dialog is open, the view calls
 * OnUpdateRemark. The service's progress events then move the view's progress bar, and its
 * finished event closes the dialog with OK. The service is resolved lazily, and its two event
 * handlers are attached once, when it is first created, so every call through Service shares one
 * subscription.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.Common;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IView;
using jalrero.OrderSaleCount.View;
using jalrero.OrderSaleCount.IPresenter;
using jalrero.OrderSaleCount.IService;

using System.Windows.Forms;
using Renrafen.CommonUtil;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo;
using System.Drawing;
using jalrero.OrderSaleCount.Common;
using jalrero.Tool;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;

namespace jalrero.OrderSaleCount.Presenter
{
    public class BatchEditSellerNotePresenter : IBatchEditSellerNotePresenter, IPresenterBase
    {
        private IBatchEditSellerNoteService _batchEditSellerNoteService;
        
        private BatchEditSellerNoteView _batchEditSellerNoteView;

        #region 属性
        /// <summary>
        /// Calling Service both creates the service and subscribes UpdateFinished and
        /// CheckProgressChanged, so any path that needs progress reporting must go through this
        /// property rather than the field.
        /// </summary>
        private IBatchEditSellerNoteService Service
        {
            get
            {
                if (_batchEditSellerNoteService == null)
                {
                    _batchEditSellerNoteService = ObjectGetter.GetService<IBatchEditSellerNoteService>();
                    _batchEditSellerNoteService.UpdateFinished += _batchEditSellerNoteService_UpdateFinished;
                    _batchEditSellerNoteService.CheckProgressChanged += new CheckProgressChanged(_batchEditSellerNoteService_CheckProgressChanged);
                }
                return _batchEditSellerNoteService;
            }
        }

        public BatchEditSellerNoteView View
        {
            get
            {
                if (_batchEditSellerNoteView == null)
                {
                    _batchEditSellerNoteView = new BatchEditSellerNoteView();
                    // The view keeps a back-reference so its buttons can call OnUpdateRemark,
                    // UploadRemark and Stop.
                    _batchEditSellerNoteView.Presenter = this;
                }
                return _batchEditSellerNoteView;
            }

        }
        #endregion

        #region IBatchEditSellerNotePresenter 成员

        #region 启动批量修改卖家旗帜
        /// <summary>
        /// 启动批量修改卖家旗帜
        /// </summary>
        /// <param name="billOrders"></param>
        public DialogResult Start(IList<int> orderCode, out IList<Bill_order> billOrders)
        {
            Dictionary<int, string> dicImage=new Dictionary<int,string>();
            // The out dictionary is filled by the service alongside the orders and handed to the
            // view with them.
            IList<Bill_order> dicOrders = Service.GetBillOrders(orderCode,out dicImage);
            View.BindView(dicOrders,dicImage);
            DialogResult result = View.ShowDialog();
            // The orders are loaded again after the dialog closes, so the caller receives the
            // state after any edits, whatever DialogResult the user ended with.
            billOrders = Service.GetBillOrders(orderCode);
            return result;
        }
        #endregion

        /// <summary>
        /// 更新卖家旗帜记录
        /// </summary>
        public void OnUpdateRemark(IList<Bill_order> billOrders)
        {
            // A null or empty list returns before the progress bar is set up, so the view is never
            // put into its busy state for nothing.
            if (billOrders == null || billOrders.Count < 1)
            {
                return;
            }
            // The progress range is the order count; with 5 orders the bar runs to 5 and each
            // CheckProgressChanged moves it toward that total.
            View.InitialView("正在修改卖家备注,请稍候......",billOrders.Count,0);
            // Flag stays true until UpdateFinished clears it, marking that an update is running.
            View.Flag = true;
            Service.Update(billOrders);
           
        }

        /// <summary>
        /// 停止上传
        /// </summary>
        public void Stop()
        {
            // Only CheckProgressChanged is removed here, so UpdateFinished can still close the
            // view after the service stops.
            Service.Stop();
            Service.CheckProgressChanged -= new CheckProgressChanged(_batchEditSellerNoteService_CheckProgressChanged);
        }

        /// <summary>
        /// 当批量修改卖家备注过程完成后的事件
        /// </summary>
        void _batchEditSellerNoteService_UpdateFinished(int curValue, string progressInfo)
        {
            // Setting DialogResult before Close makes the ShowDialog call in Start return OK.
            View.DialogResult = DialogResult.OK;
            View.Flag = false;
            View.Close();
        }

        /// <summary>
        /// 当批量修改开始时调用
        /// </summary>
        /// <param name="curValue">当前订单索引（从１开始）</param>
        /// <param name="progressInfo">显示在进度条上的文字</param>
        void _batchEditSellerNoteService_CheckProgressChanged(int curValue, string progressInfo)
        {
            View.SetProgress(curValue, progressInfo);
        }
        /// <summary>
        /// 获取店铺信息
        /// </summary>
        /// <param name="shopId">店铺编号</param>
        /// <returns></returns>
        public Sys_shop GetSysShop(int shopId)
        {
            return ToolServer.ShopData.GetShopById(shopId);
        }

        /// <summary>
        /// 获取系统的旗帜
        /// </summary>
        /// <param name="sysId">系统编号</param>
        /// <returns></returns>
        public Image GetSysImg(int sysId)
        {
            return ToolServer.GetSysImg(sysId);
        }
        /// <summary>
        /// 更新卖家备注
        /// </summary>
        /// <param name="billOrder">订单信息</param>
        /// <returns></returns>
        public bool UploadRemark(Bill_order billOrder)
        {
            return Service.UploadRemark( billOrder);
        }


        #endregion

        #region IDisposable 成员

        public void Dispose()
        {
            _batchEditSellerNoteService = null;
            // This expects the view to have been created through View; the back-reference is
            // cleared before the form is disposed.
            _batchEditSellerNoteView.Presenter = null;
            _batchEditSellerNoteView.Dispose();
            _batchEditSellerNoteView = null;
        }

        #endregion
    }
}
