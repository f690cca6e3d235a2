/*
 * Shows a dialog for editing seller notes on a set of orders and pushes the edited notes through a
 * lazily created service. Start loads the orders and a dictionary from the service, binds both to
 * the view and shows it modally. After the dialog closes, Start reloads the orders into its out
 * parameter. OnUpdateRemark starts a progress display and hands the list to the service. The
 * service's progress event advances the bar, and its finished event closes the dialog with OK.
 * Shop and image lookups from ToolServer are passed through for the view.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

using jalrero.MTOrderPrint.DbEntity;
using jalrero.MTOrderPrint.IPresenter;
using jalrero.MTOrderPrint.View;
using jalrero.MTOrderPrint.IService;

namespace jalrero.MTOrderPrint.Presenter
{
    public class BatchEditSellerNotePresenter: IBatchEditSellerNotePresenter
    {
        #region fields

        private IBatchEditSellerNoteService _batchEditSellerNoteService;

        private BatchEditSellerNoteView _batchEditSellerNoteView;
        #endregion fields

        #region properties

        /// <summary>
        /// Created on first access with both events attached; Stop detaches them from this same
        /// instance.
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

        #endregion properties

        /// <summary>
        /// billOrders is reloaded after the dialog closes whatever the result, so the caller sees
        /// the orders as the service returns them after any updates.
        /// </summary>
        public DialogResult Start(IList<int> orderCode, out IList<Bill_order> billOrders)
        {
            Dictionary<int,string> dic; 
            var orders = Service.GetBillOrders(orderCode,out dic);
            View.BindView(orders, dic);
            DialogResult result = View.ShowDialog();
            billOrders = Service.GetBillOrders(orderCode);
            return result;
        }


        public void OnUpdateRemark(IList<Bill_order> billOrders)
        {
            // A null or empty list returns before any view or service call.
            if (billOrders == null || billOrders.Count < 1)
            {
                return;
            }
            // The progress is sized to billOrders.Count with a start of 0, matching the number of
            // orders the service updates.
            View.InitialView("正在修改卖家备注,请稍候......", billOrders.Count, 0);
            View.Flag = true;
            Service.Update(billOrders);
        }

        /// <summary>
        /// Stops the service, then detaches both handlers so later service events no longer reach
        /// this view.
        /// </summary>
        public void Stop()
        {
            Service.Stop();
            Service.CheckProgressChanged -= _batchEditSellerNoteService_CheckProgressChanged;
            Service.UpdateFinished -= _batchEditSellerNoteService_UpdateFinished;
        }

        private void _batchEditSellerNoteService_UpdateFinished()
        {
            // Flag is cleared first: setting DialogResult can close the dialog at once (Mono raises its closing events there), where a set Flag asks whether to stop.
            View.Flag = false;
            View.DialogResult = DialogResult.OK;
            View.Close();
        }

        private void _batchEditSellerNoteService_CheckProgressChanged(int curValue, string progressInfo)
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
        /// Sends a single order's note straight through the service, outside the batch progress
        /// flow.
        /// </summary>
        public bool UploadRemark(Bill_order billOrder)
        {
            return Service.UploadRemark(billOrder);
        }

        public void Dispose()
        {
            _batchEditSellerNoteService = null;
            _batchEditSellerNoteView.Presenter = null;
            _batchEditSellerNoteView.Dispose();
            _batchEditSellerNoteView = null;
        }
    }
}
