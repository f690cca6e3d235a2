// BatchEditSellerNotePresenter: 修改备注 of the order list (no part of this tool holds it), this tool's copy of the Pinduoduo tool's presenter
// of the same name (part 202): the note and flag of the chosen orders through BatchEditSellerNoteService, with its progress.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using jalrero.XPOrderPrint.DbEntity;
using jalrero.XPOrderPrint.IPresenter;
using jalrero.XPOrderPrint.IService;
using jalrero.XPOrderPrint.View;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.XPOrderPrint.Presenter
{
    public class BatchEditSellerNotePresenter : IBatchEditSellerNotePresenter
    {
        private IBatchEditSellerNoteService _batchEditSellerNoteService;
        private BatchEditSellerNoteView _batchEditSellerNoteView;

        /// <summary>
        /// The progress and finish events are subscribed once, when the service is first fetched.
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
        /// <param name="orderCode">选择列表中的订单ID</param>
        public DialogResult Start(IList<int> orderCode, out IList<Bill_order> billOrders)
        {
            Dictionary<int, string> orderCodeSellerNote;
            IList<Bill_order> billOrdersList = Service.GetBillOrders(orderCode, out orderCodeSellerNote);
            View.BindView(billOrdersList, orderCodeSellerNote);
            DialogResult dialogResult = View.ShowDialog();
            // Orders are reloaded after the dialog closes so the caller gets the notes as now
            // stored.
            billOrders = Service.GetBillOrders(orderCode);
            return dialogResult;
        }

        /// <summary>
        /// 更新备注，并将本地数据刷新到备注界面再关闭界面
        /// </summary>
        public void OnUpdateRemark(IList<Bill_order> billOrders)
        {
            if (billOrders == null || billOrders.Count < 1)
                return;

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
            _batchEditSellerNoteService = null;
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

        public void Dispose()
        {
            if (_batchEditSellerNoteView != null)
            {
                _batchEditSellerNoteView.Presenter = null;
                _batchEditSellerNoteView.Dispose();
                _batchEditSellerNoteView = null;
            }
        }
    }
}
