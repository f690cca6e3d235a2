/*
 * Uploads extra tracking numbers for Pinduoduo orders and shows progress in a dialog. Start binds
 * the orders to a lazily created view and shows it modally. SendItem starts a background thread
 * that calls the upload API once per entry, stores either an empty error or a message on each
 * entry, and writes successful numbers back to bill_order. After each entry the worker marshals a
 * progress update onto the UI thread through ToolServer.InvokeLabel; when the processed count
 * reaches the total, the collected list goes to the finished handler, which refreshes the view.
 * The counters and the result list are instance fields shared by the worker thread and these UI
 * callbacks.
 */
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.IPresenter;
using jalrero.PDDOrderPrint.IService;
using jalrero.PDDOrderPrint.IView;
using jalrero.PDDOrderPrint.View;
using OBLALIA;
using OBLALIA.Request;
using OBLALIA.Response;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;

namespace jalrero.PDDOrderPrint.Presenter
{
    public class UploadExtraLogisticsPresnter : IUploadExtraLogisticsPresnter
    {
        /// <summary>
        /// Public delegate types for the progress and finished events; both events are wired to
        /// this class's own handlers in the constructor.
        /// </summary>
        public delegate void UploadItemProgressChanged(int curValue, string progressInfo);

        public delegate void UploadItemFinished(List<BillExtraTrackList> listSendState);

        /// <summary>
        /// Private delegates whose signatures match SendProgressChanged and SendFinished, so those
        /// methods can be passed to Control.Invoke.
        /// </summary>
        private delegate void SendItemProgressChangedDel();

        private delegate void SendItemFinishedDel(List<BillExtraTrackList> listSendState);

        /// <summary>
        /// Number of entries processed so far; comparing it with _totalCount detects completion.
        /// </summary>
        private int _curIndex;

        private bool _inExc;

        private int _totalCount;

        private int _successCount;

        private int _failCount;

        private UploadExtraLogisticsView _Extraview;

        /// <summary>
        /// Collects each processed entry in order, and is passed whole to the finished handler.
        /// </summary>
        private List<BillExtraTrackList> listSendState = new List<BillExtraTrackList>();

        private bool Extraisupload;

        private IBatchSendItemPresenter _batchSendItemPresenter;

        public IOrderListPresenter _OrderPresenter;

        public IOrderListService _OrderListService;

        /// <summary>
        /// Resolved from ObjectGetter on first access and then reused.
        /// </summary>
        public IBatchSendItemPresenter BatchSendItemPresenter
        {
            get
            {
                if (_batchSendItemPresenter == null)
                    _batchSendItemPresenter = ObjectGetter.GetPresenter<IBatchSendItemPresenter>();

                return _batchSendItemPresenter;
            }
        }

        /// <summary>
        /// Created on first access; the same view instance is reused by Start, SendItem and the
        /// progress handlers.
        /// </summary>
        public UploadExtraLogisticsView Extraview
        {
            get
            {
                if (_Extraview == null)
                {
                    _Extraview = new UploadExtraLogisticsView();
                }
                return _Extraview;
            }
        }

        public event UploadItemProgressChanged ItemProgressChanged;

        public event UploadItemFinished SendItemFinished;

        public UploadExtraLogisticsPresnter(IOrderListPresenter Presenter, IOrderListService OrderListService)
        {
            _OrderPresenter = Presenter;
            // The class subscribes to its own events, so progress and completion go straight to
            // Extraview.
            ItemProgressChanged = new UploadItemProgressChanged(__batchSendItemService_SendItemProgressChanged);
            SendItemFinished = new UploadItemFinished(__batchSendItemService_SendItemFinshed);
            _OrderListService = OrderListService;
        }


        #region 批量发货

        /// <summary>
        /// 批量发货
        /// </summary>
        public void Start(IList<DbEntity.Bill_order> orderlist)
        {
            // The view gets its presenters before binding; ShowDialog blocks the caller until the
            // dialog closes.
            Extraview.Presenter = BatchSendItemPresenter;
            Extraview.LogisticsPresnter = this;
            Extraview.BindView(orderlist);
            Extraview.ShowDialog();
        }
        #endregion



        /// <summary>
        /// 模拟批量发货
        /// </summary>
        /// <param name="TrackList"></param>
        public void SendItem(IList<BillExtraTrackList> TrackList)
        {
            // The progress range is set to the number of entries starting at 0, and IsSendItem
            // stays true until the finished handler clears it.
            Extraview.InitialView("正在上传请稍候......", TrackList.Count, 0);
            Extraview.IsSendItem = true;
            Extraisupload = false;
            Thread replyMessage_Thread = new Thread(UploadItemResponse);
            replyMessage_Thread.IsBackground = true;
            // The list is handed to the thread as its start argument and cast back in
            // UploadItemResponse.
            replyMessage_Thread.Start(TrackList);
        }

        #region 模拟发货


        public void UploadItemResponse(object obj)
        {
            IList<BillExtraTrackList> lstSendItemInfo = obj as IList<BillExtraTrackList>;
            _totalCount = lstSendItemInfo.Count;
            _successCount = 0;
            _failCount = 0;
            _curIndex = 0;
            _totalCount = lstSendItemInfo.Count;
            _inExc = true;

            try
            {
                // Entries are processed one at a time, each with its own API request.
                foreach (BillExtraTrackList lstSend in lstSendItemInfo)
                {
                    UploadExtraLogistics(lstSend);

                    _curIndex++;
                    // An empty error means success, because UploadExtraLogistics clears the error
                    // only on a successful response.
                    if (string.IsNullOrEmpty(lstSend.error))
                    {
                        _successCount++;

                        // Builds one "company_number;" pair per track, e.g. company X with numbers
                        // A1 and B2 gives "X_A1;X_B2;".
                        StringBuilder orderList = new StringBuilder();
                        foreach (ExtraTrackList item in lstSend._ExtraTrackList)
                        {
                            orderList.Append( lstSend.order.Logisticscompany + "_" + item.tracking_number + ";");
                        }
                        if (orderList.Length > 0)
                        {
                            // Overwrites ExtraDeliveryList for the order; single quotes in both
                            // values are doubled to keep them inside the SQL literals.
                            _OrderListService.ExecuteToSql("update bill_order  set ExtraDeliveryList='" + orderList.ToString().Replace("'", "''") + "' where ordercode='" + (lstSend.order.Ordercode ?? string.Empty).Replace("'", "''") + "' ");
                        }
                    }
                    else _failCount++;

                    listSendState.Add(lstSend);
                    // Progress is reported after every entry. An exception stops the remaining
                    // entries, and the finished callback is then never fired because _curIndex
                    // does not reach the total.
                    FireProgressChangedSafe();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("上传额外运单号失败!");
                Log.WriteLog(ex);
            }
        }

        private void FireProgressChangedSafe()
        {
            // Invoke runs the handler on the control's UI thread and blocks the worker until it
            // returns.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                SendItemProgressChangedDel del = new SendItemProgressChangedDel(SendProgressChanged);
                ToolServer.InvokeLabel.Invoke(del);
            }
            else
                SendProgressChanged();
        }

        private void SendProgressChanged()
        {
            if (ItemProgressChanged != null)
            {
                // If the fail count exceeds the total, it is reset to the total minus the
                // successes before it is shown.
                if (_failCount > _totalCount)
                    _failCount = _totalCount - _successCount;
                // E.g. total 5, processed 3, 2 succeeded and 1 failed gives remaining 5 − 3 = 2.
                ItemProgressChanged(_curIndex, "共 " + _totalCount + " 条订单上传,成功上传" + _successCount + "条,失败" + _failCount + "条，剩余 " + (_totalCount - _curIndex) + "条!");

            }
            // Completion is detected here on the UI thread, right after the last progress update.
            if (_curIndex >= _totalCount)
            {
                FireUpdateFinishedSafe(listSendState);
            }
        }

        /// <summary>
        /// 发货结束
        /// </summary>
        /// <param name="listSendState"></param>
        private void FireUpdateFinishedSafe(List<BillExtraTrackList> listSendState)
        {
            // Same thread marshalling as the progress path, but the result list is passed as the
            // Invoke argument.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                SendItemFinishedDel del = new SendItemFinishedDel(SendFinished);
                ToolServer.InvokeLabel.Invoke(del, listSendState);
            }
            else
                SendFinished(listSendState);
        }

        /// <summary>
        /// 发货结束更新进度条
        /// </summary>
        /// <param name="listSendState"></param>
        private void SendFinished(List<BillExtraTrackList> listSendState)
        {
            if (SendItemFinished != null)
            {
                SendItemFinished(listSendState);
            }
        }

        public void __batchSendItemService_SendItemProgressChanged(int curValue, string progressInfo)
        {

            Extraview.SetProgress(curValue, progressInfo);

        }

        public void __batchSendItemService_SendItemFinshed(List<BillExtraTrackList> listSendState)
        {
            // Clearing IsSendItem before the refresh marks the upload as finished for the view.
            Extraview.IsSendItem = false;
            Extraview.RefreshOrderView(listSendState);
        }
        #endregion
        
        /// <summary>
        /// Builds one request per order from all of its tracks. Any error recorded while mapping
        /// companies is replaced by the outcome of the API call, since the request is always sent
        /// once the track list is non-empty.
        /// </summary>
        private void UploadExtraLogistics(BillExtraTrackList item)
        {
            PddOrderUploadextralogisticsRequest req = new PddOrderUploadextralogisticsRequest();
            List<PddOrderUploadextralogisticsRequest.extra_track_list> extra_track_lists = new List<PddOrderUploadextralogisticsRequest.extra_track_list>();

            if (item._ExtraTrackList != null && item._ExtraTrackList.Count > 0)
            {
                foreach (ExtraTrackList Track in item._ExtraTrackList)
                {
                    // Maps the system shipping id to the platform's own id; an unmapped company
                    // leaves pddShippingId empty, and that empty string is what gets passed to
                    // DataConvert.ToInt.
                    Renrafen.ToolBox.DbEntity.Sys_sysShipCompany company = ToolServer.BaseData.ConvertShipCompanyBySysId(Track.shipping_id, 26);
                    string pddShippingId = string.Empty;
                    if (company == null)
                        item.error = "当前物流公司跟拼多多后台物流信息对应不上！";
                    else
                        pddShippingId = company.Value;

                    extra_track_lists.Add(new PddOrderUploadextralogisticsRequest.extra_track_list()
                    {
                        shipping_id = DataConvert.ToInt(pddShippingId),
                        tracking_number = Track.tracking_number,
                    });
                }

                req.extratracklist = extra_track_lists;
                req.order_sn = item.order.Ordercode;
                // The request is sent under the order's shop id.
                var resp = ToolServer.PDD.NewOrder.PddOrderUploadextralogistics(req, item.order.Shopid);

                // Success requires a response, a result and result.success; any other outcome
                // stores the platform's error_msg when present, or else the generic "失败!".
                if (resp != null && resp.result != null && resp.result.success)
                {
                    item.error = string.Empty;
                }
                else
                {
                    if (resp != null && resp.errorResponse != null && !string.IsNullOrEmpty(resp.errorResponse.error_msg))
                    {
                        item.error = resp.errorResponse.error_msg;
                    }
                    else
                        item.error = "失败!";
                }
            }
            else item.error = "失败!";
        }

        /// <summary>
        /// Direct pass-through to the order list service.
        /// </summary>
        public Bill_LogisticsNoCount GetLogisticsNoCountByOrderCode(string ordercode)
        {
            return _OrderListService.GetLogisticsNoCountByOrderCode(ordercode);
        }
    }
}
