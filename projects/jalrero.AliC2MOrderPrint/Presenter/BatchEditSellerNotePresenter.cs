// BatchEditSellerNotePresenter: no part of this tool holds it; written after the Taobao order tool's BatchEditSellerNotePresenter (projects/jalrero.OrderPrint/Presenter/BatchEditSellerNotePresenter.cs), in this tool's namespace.
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using jalrero.AliC2MOrderPrint.IPresenter;
using jalrero.AliC2MOrderPrint.View;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IService;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using System.Drawing;

namespace jalrero.AliC2MOrderPrint.Presenter
{
    /// <summary>
    /// 批量修改卖家备注
    /// </summary>
    public class BatchEditSellerNotePresenter : IBatchEditSellerNotePresenter
    {
        #region 接口
        private IBatchEditSellerNoteService _batchEditSellerNoteService;
        private BatchEditSellerNoteView _batchEditSellerNoteView; 
        #endregion
        #region 属性
        private IBatchEditSellerNoteService Service
        {
            get
            {
                if (_batchEditSellerNoteService == null)
                {
                    _batchEditSellerNoteService = ObjectGetter.GetService<IBatchEditSellerNoteService>();
                    // Handlers are attached only when the service is first created; Stop removes
                    // them, but a later access to Service does not attach them again.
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
        #endregion

        #region   方法

        public DialogResult Start(IList<int> orderCode, out IList<Bill_order> billOrders)
        {
            Dictionary<int, string> aliTradeNos;
            IList<Bill_order> billOrderList = Service.GetBillOrders(orderCode, out aliTradeNos);
            View.BindView(billOrderList, aliTradeNos);
            DialogResult dr = View.ShowDialog();
            // Orders are fetched again after the dialog closes, whatever the result, so the caller
            // sees the notes as stored rather than the bound copies.
            billOrders = Service.GetBillOrders(orderCode);
            return dr;
        }

        public void OnUpdateRemark( IList<Bill_order> billOrders)
        {
            // Null or empty input returns before the progress view is touched or the service is
            // called.
            if (billOrders == null || billOrders.Count < 1)
            {
                return;
            }
            View.InitialView("正在修改卖家备注,请稍候......",billOrders.Count, 0);
            // Flag is set before the update starts and cleared in the finished handler, so it
            // stays true while the service works.
            View.Flag = true;
            Service.Update( billOrders);
        }

        public void Stop()
        {
            Service.Stop();
            Service.CheckProgressChanged -= new CheckProgressChanged(_batchEditSellerNoteService_CheckProgressChanged);
            Service.UpdateFinished -= new UpdateFinished(_batchEditSellerNoteService_UpdateFinished);
        }

        void _batchEditSellerNoteService_UpdateFinished()
        {
            // Flag is cleared first: setting DialogResult can close the dialog at once (Mono raises its closing events there), where a set Flag asks whether to stop.
            View.Flag = false;
            View.DialogResult = DialogResult.OK;
            View.Close();
        }

        void _batchEditSellerNoteService_CheckProgressChanged(int curValue, string progressInfo)
        {
            View.SetProgress(curValue, progressInfo);
        }

        /// <summary>
        /// 通过SysshopId获取该店铺
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public Sys_shop GetSysShop(int shopId)
        {
            return ToolServer.ShopData.GetShopById(shopId);
        }

        //获取物流图片
        public Image GetSysImg(int sysId)
        {
            return ToolServer .GetSysImg(sysId);
        }

        /// <summary>
        /// 是否可以修改卖家备注
        /// 返回true ：可以成功修改
        /// 返回false：不可以成功修改（原因：日志报错，面单已打印）
        /// </summary>
        /// <returns></returns>
        public bool UploadRemark(Bill_order billOrder )
        {
            return Service.UploadRemark(billOrder);
        }

        /// <summary>
        /// 释放
        /// </summary>
        public void Dispose()
        {
            // The service is dropped first, so a later Service access builds a new one with
            // handlers attached.
            _batchEditSellerNoteService = null;
            _batchEditSellerNoteView.Presenter = null;
            _batchEditSellerNoteView.Dispose();
            _batchEditSellerNoteView = null;
        }

        #endregion 
    }
}
