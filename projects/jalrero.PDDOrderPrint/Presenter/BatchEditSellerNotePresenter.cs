/*
 * Runs the dialog for editing seller notes on orders, with bulk updates reported through a
 * progress bar. A lazily created service loads the orders and their notes, performs the update,
 * and raises progress and finished events. This presenter forwards those events to the form. The
 * finished handler closes the form with OK, which ends the blocking ShowDialog in Start. Stop
 * halts the service and detaches both handlers, and Dispose drops the service so the next use
 * creates and subscribes a fresh one.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.IPresenter;
using jalrero.PDDOrderPrint.IService;
using jalrero.PDDOrderPrint.View;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Drawing;

namespace jalrero.PDDOrderPrint.Presenter
{
    public class BatchEditSellerNotePresenter : IBatchEditSellerNotePresenter
    {
        private IBatchEditSellerNoteService _batchEditSellerNoteService;
        private BatchEditSellerNoteView _batchEditSellerNoteView;

        /// <summary>
        /// Subscribes to both events only when it creates the service, so after Stop has detached
        /// them, the cached service stays without handlers until Dispose clears it.
        /// </summary>
        private IBatchEditSellerNoteService Service
        {
            get
            {
                if (_batchEditSellerNoteService == null)
                {
                    _batchEditSellerNoteService = ObjectGetter.GetService<IBatchEditSellerNoteService>();
                    _batchEditSellerNoteService.CheckProgressChanged += _batchEditSellerNoteService_CheckProgressChanged;
                    _batchEditSellerNoteService.UpdateFinished += _batchEditSellerNoteService_UpdateFinished;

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
                    _batchEditSellerNoteView.Presenter = this;
                }
                return _batchEditSellerNoteView;
            }
        }

        /// <summary>
        /// 打开修改备注窗体
        /// </summary>
        /// <param name="orderCode">选择列表中的订单EDCode</param>      
        public DialogResult Start(IList<int> orderCode, out IList<Bill_order> billOrders)
        {
            Dictionary<int, string> orderCodeSellerNote;
            IList<Bill_order> billOrdersList = Service.GetBillOrders(orderCode, out orderCodeSellerNote);
            View.BindView(billOrdersList, orderCodeSellerNote);
            DialogResult dialogResult = View.ShowDialog();
            billOrders = Service.GetBillOrders(orderCode);
            return dialogResult;
        }

        /// <summary>
        /// 打开修改备注窗体
        /// </summary>
        /// <param name="billOrdersList">要修改备注的订单</param> 
        public DialogResult Start(IList<Bill_order> billOrdersList)
        {
            Dictionary<int, string> orderCodeSellerNote = null;
            View.BindView(billOrdersList, orderCodeSellerNote);
            return View.ShowDialog();
        }

        /// <summary>
        /// 更新备注，并将本地数据刷新到备注界面再关闭界面;且上传备注
        /// </summary>
        /// <param name="billOrders"></param>
        public void OnUpdateRemark(IList<Bill_order> billOrders)
        {
            // An empty or null list starts nothing, so the form is neither flagged busy nor
            // closed.
            if (billOrders == null || billOrders.Count < 1)
                return;

            // The progress bar is sized to the number of orders, so each order can advance it by
            // one.
            View.InitialView("正在修改卖家备注,请稍候......", billOrders.Count, 0);
            View.Flag = true;
            Service.Update(billOrders);
        }



        /// <summary>
        /// 退出修改备注
        /// </summary>
        public void Stop()
        {
            Service.Stop();
            Service.CheckProgressChanged -= _batchEditSellerNoteService_CheckProgressChanged;
            Service.UpdateFinished -= _batchEditSellerNoteService_UpdateFinished;
        }

        /// <summary>
        /// 修改完毕
        /// </summary>
        void _batchEditSellerNoteService_UpdateFinished()
        {
            View.DialogResult = DialogResult.OK;
            View.Flag = false;
            View.Close();
        }

        /// <summary>
        /// 当检查进度发生变化时，实时更新进度
        /// </summary>
        /// <param name="curValue">当前的检查进度值</param>
        /// <param name="progressInfo">当前的检查进度信息</param>
        void _batchEditSellerNoteService_CheckProgressChanged(int curValue, string progressInfo)
        {
            View.SetProgress(curValue, progressInfo);
        }

        public Sys_shop GetSysShop(int shopId)
        {
            return ToolServer.ShopData.GetShopById(shopId);
        }

        public Image GetSysImg(int sysId)
        {
            return ToolServer.GetSysImg(sysId);
        }

        /// <summary>
        /// Calls the service directly and returns its success flag for the given single order.
        /// </summary>
        public bool UploadRemark(Bill_order billOrder)
        {
            return Service.UploadRemark(billOrder);
        }

        #region IPresenterBase 成员

        /// <summary>
        /// Clearing the service field means the next Service read creates a new instance with both
        /// handlers attached.
        /// </summary>
        public void Dispose()
        {
            _batchEditSellerNoteService = null;
            _batchEditSellerNoteView.Presenter = null;
            _batchEditSellerNoteView.Dispose();
            _batchEditSellerNoteView = null;
        }

        #endregion
    }
}
