/*
 * Loads orders for batch seller-note editing and shows them in a modal form, then reloads the same
 * orders after the form closes so the caller gets their current state. The service is fetched and
 * wired to its progress and finish events on first use. OnUpdateRemark starts the update, progress
 * events drive the form's progress display, and the finish event closes the form with OK. Stop
 * halts the service and detaches those handlers, and Dispose unlinks the form before disposing it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.OrderSaleQuery.DbEntity;
using jalrero.OrderSaleQuery.IPresenter;
using jalrero.OrderSaleQuery.IService;
using jalrero.OrderSaleQuery.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Drawing;

namespace jalrero.OrderSaleQuery.Presenter
{
    public class BatchEditSellerNotePresenter:IBatchEditSellerNotePresenter
    {
        private IBatchEditSellerNoteService _batchEditSellerNoteService;
        private BatchEditSellerNoteView _batchEditSellerNoteView;

        private IBatchEditSellerNoteService Service
        {
            get
            {
                // Handlers are attached only when the service is first obtained, so they are
                // attached once per service instance; Stop removes them.
                if (_batchEditSellerNoteService == null)
                {
                    _batchEditSellerNoteService = ObjectGetter.GetService<IBatchEditSellerNoteService>();
                    _batchEditSellerNoteService.CheckProgressChanged += new
                        CheckProgressChanged(_batchEditSellerNoteService_CheckProgressChanged);

                    _batchEditSellerNoteService.UpdateFinished +=
                        new UpdateFinished(_batchEditSellerNoteService_UpdateFinished);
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
        public DialogResult Start(IList<int> orderCode, out IList<Bill_order> billOrders)
        {
            Dictionary<int, string> dic;
            // The first load also fills dic, a map from int to string that is handed to the form
            // together with the orders.
            IList<Bill_order> list = Service.GetBillOrders(orderCode, out dic);
            View.BindView(list, dic);
           DialogResult result= View.ShowDialog();
            // Orders are read again after the dialog closes, whatever its result, so edits made
            // while it was open appear in the returned list.
            billOrders = Service.GetBillOrders(orderCode);
            return result;
        }

        public DialogResult Start(Dictionary<int, List<int>> orderCodeDic, out IList<Bill_order> billOrders)
        {
            Dictionary<int, string> allDic = new Dictionary<int, string>();
            List<Bill_order> billOrderList = new List<Bill_order>();
            billOrders = new List<Bill_order>();
            // A null map returns Cancel with a null output and shows no form.
            if (orderCodeDic == null)
            {
                billOrders = null;
                return DialogResult.Cancel;
            }
            foreach (int logisticsId in orderCodeDic.Keys)
            {
                Dictionary<int, string> dic;
                IList<Bill_order> list = Service.GetBillOrders(logisticsId, orderCodeDic[logisticsId], out dic);
                // Each group's map is merged into one combined map with Add, so a key repeated
                // across groups throws ArgumentException.
                foreach (int i in dic.Keys)
                {
                    allDic.Add(i, dic[i]);
                }
                foreach (Bill_order order in list)
                {
                    billOrderList.Add(order);
                }
            }
            View.BindView(billOrderList, allDic);

            DialogResult result = View.ShowDialog();
            // After the dialog, each group is queried again and its orders are appended in key
            // order, giving the caller the orders as they now stand.
            foreach (int logisticsId in orderCodeDic.Keys)
            {
                IList<Bill_order> list = Service.GetBillOrders(logisticsId, orderCodeDic[logisticsId]);
                foreach (Bill_order order in list)
                {
                    billOrders.Add(order);
                }
            }
            return result;
        }

        public void OnUpdateRemark(IList<Bill_order> billOrders)
        {
            // Null or empty input returns at once, leaving the form's progress state untouched.
            if (billOrders == null || billOrders.Count < 1) return;
            // The progress display is primed with the message, the order count and 0 before the
            // service call, so events raised by Update reach a prepared display.
            View.InitialView("正在修改卖家备注,请稍候......", billOrders.Count,0);
            View.Flag = true;
            Service.Update(billOrders);
        }

        public void Stop()
        {
            Service.Stop();
            Service.CheckProgressChanged -= new
              CheckProgressChanged(_batchEditSellerNoteService_CheckProgressChanged);
            Service.UpdateFinished -=
              new UpdateFinished(_batchEditSellerNoteService_UpdateFinished);
        }


        void _batchEditSellerNoteService_UpdateFinished()
        {
            // Setting DialogResult to OK before Close makes the ShowDialog call in Start return
            // OK. Flag is cleared to mark the update as over.
            View.DialogResult = DialogResult.OK;
            View.Flag = false;
            View.Close();
        }

        private void _batchEditSellerNoteService_CheckProgressChanged(int curValue, string progressInfo)
        {
            View.SetProgress(curValue,progressInfo);
        }


        public Sys_shop GetSysShop(int shopId)
        {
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

        public void Dispose()
        {
            _batchEditSellerNoteService = null;
            _batchEditSellerNoteView.Presenter = null;
            _batchEditSellerNoteView.Dispose();
            _batchEditSellerNoteView = null;
        }
      
    }
}
