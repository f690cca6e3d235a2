/*
 * Runs a modal dialog for editing seller notes on a set of orders, then reloads those orders so
 * the caller gets their stored state. Start gets the orders and an id-keyed string dictionary from
 * the service, binds both to the view and blocks on ShowDialog. The view calls OnUpdateRemark, and
 * the service reports progress and completion through handlers wired when it is first created. The
 * completion handler sets an OK result and closes the dialog, which lets Start continue. Stop
 * stops the service and detaches those handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.AmazonOrderPrint.IPresenter;
using jalrero.AmazonOrderPrint.View;
using System.Drawing;
using Renrafen.ToolBox.DbEntity;
using jalrero.AmazonOrderPrint.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using jalrero.AmazonOrderPrint.IService;
using System.Windows.Forms;
using Renrafen.ToolBox.Tool;

namespace jalrero.AmazonOrderPrint.Presenter
{
    public class BatchEditSellerNotePresenter : IBatchEditSellerNotePresenter
    {
        IBatchEditSellerNoteService _batchEditSellerNoteService;
        BatchEditSellerNoteView _batchEditSellerNoteView;
        /// <summary>
        /// Handlers are attached only on creation; Stop detaches them, and Dispose clears the field
        /// so the next access creates and wires a fresh service.
        /// </summary>
        IBatchEditSellerNoteService Service
        {
            get
            {
                if (_batchEditSellerNoteService == null)
                {
                    _batchEditSellerNoteService = ObjectGetter.GetService<IBatchEditSellerNoteService>();
                    _batchEditSellerNoteService.CheckProgressChanged += new CheckProgressChanged(_batchEditSellerNoteService_CheckProgressChanged);
                    _batchEditSellerNoteService.UpdateFinished += new UpdateFinished(_batchEditSellerNoteService_UpdateFinished);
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
        /// Orders are fetched twice: first with the dictionary for display, then again after the
        /// dialog closes so billOrders reflects what was saved during it.
        /// </summary>
        public DialogResult Start(IList<int> orderCode, out IList<Bill_order> billOrders)
        {
            Dictionary<int, string> outDic;
            IList<Bill_order> buyOrder = Service.GetBillOrders(orderCode, out outDic);
            View.BindView(buyOrder, outDic);
            DialogResult result = View.ShowDialog();
            billOrders = Service.GetBillOrders(orderCode);
            return result;
        }

        public void OnUpdateRemark(IList<Bill_order> billOrders)
        {
            // Null or empty input returns before the view is touched, so no busy flag or progress
            // bar is set.
            if (billOrders == null || billOrders.Count < 1)
            {
                return;
            }
            // Progress range is the order count, e.g. 12 orders gives a bar from 0 to 12.
            View.InitialView("正在修改卖家备注,请稍候......", billOrders.Count, 0);
            View.Flag = true;
            Service.Update(billOrders);
        }

        public void Stop()
        {
            Service.Stop();
            // Removing newly built delegates works because delegate equality compares target and
            // method, matching the ones added in the Service getter.
            Service.CheckProgressChanged -= new CheckProgressChanged(_batchEditSellerNoteService_CheckProgressChanged);
            Service.UpdateFinished -= new UpdateFinished(_batchEditSellerNoteService_UpdateFinished);

        }

        private void _batchEditSellerNoteService_UpdateFinished()
        {
            // DialogResult is set before Close so the ShowDialog call in Start returns OK.
            View.DialogResult = DialogResult.OK;
            View.Flag = false;
            View.Close();
        }

        private void _batchEditSellerNoteService_CheckProgressChanged(int curValue, string progressInfo)
        {
            View.SetProgress(curValue, progressInfo);
        }

        public Sys_shop GetSysShop(int shopId)
        {
            // Shop data and images come from ToolServer rather than from the note service.
            return ToolServer.ShopData.GetShopById(shopId);
        }

        public Image GetSysImg(int sysId)
        {
            return ToolServer.GetSysImg(sysId);
        }

        public bool UploadRemark(Bill_order billOrder)
        {
            return Service.UploadRemark(billOrder);
        }

        /// <summary>
        /// Uses the view field directly, so this must run only after View has created it; the view
        /// field is then cleared, so it is rebuilt on next use.
        /// </summary>
        public void Dispose()
        {
            _batchEditSellerNoteService = null;
            _batchEditSellerNoteView.Presenter = null;
            _batchEditSellerNoteView.Dispose();
            _batchEditSellerNoteView = null;
        }
    }
}
