// BatchProductSendItemPresenter: this tool's copy of the Douyin factory tool's (part 205), with the members its interface and BatchSendSubItemView call (no part of this tool holds it).
using System;
using System.Collections.Generic;
using System.Data;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.IPresenter;
using jalrero.DOUYINOrderPrint.IService;
using jalrero.DOUYINOrderPrint.View;

namespace jalrero.DOUYINOrderPrint.Presenter
{
    /// <summary>
    /// Presenter for shipping individual sub-order product lines; it owns a lazily created dialog
    /// and relays progress and completion events from the shipping service to it.
    /// </summary>
    public class BatchProductSendItemPresenter : IBatchProductSendItemPresenter
    {
        BatchSendSubItemView _batchSendSubItemView;
        private readonly IShipTmpAndLogisticNoPresenter _shipTmpAndLogisticNoPresenter;
        readonly IBatchProductSendItemService _batchProductSendItemService;
        readonly IShipTemplateService _shipTemplateService;

        /// <summary>
        /// The view is built on first access so it always carries this presenter and the shared
        /// template/logistic-number presenter; every later call reuses the same dialog instance.
        /// </summary>
        private BatchSendSubItemView View
        {
            get
            {
                if (null == _batchSendSubItemView)
                {
                    _batchSendSubItemView = new BatchSendSubItemView
                    {
                        Presenter = this,
                        ShipTmpAndLogisticNoPresenter = _shipTmpAndLogisticNoPresenter
                    };
                }
                return _batchSendSubItemView;
            }
        }

        public BatchProductSendItemPresenter(IBatchProductSendItemService batchSendItemService, IShipTemplateService shipTemplateService, IShipTmpAndLogisticNoPresenter shipTmpAndLogisticNoPresente)
        {
            _batchProductSendItemService = batchSendItemService;
            _shipTemplateService = shipTemplateService;
            _shipTmpAndLogisticNoPresenter = shipTmpAndLogisticNoPresente;
            //注册发货业务对象的发货进度变化事件
            _batchProductSendItemService.SendItemProgressChanged += _batchProductSendItemService_SendItemProgressChanged;
            //注册发货业务对象的发货完成事件
            _batchProductSendItemService.SendItemFinished += _batchProductSendSendItemService_SendItemFinshed;
        }

        public void Start(int cannotSendCount, IList<Bill_orderProduct> orderList)
        {
            this.View.BindView(cannotSendCount, orderList);
            View.ShowDialog();
        }

        #region 子单发货
        public void SendItem(IList<Bill_orderProduct> listOrder)
        {
            View.InitialView("正在发货请稍候......", listOrder.Count, 0);//初始化进度条
            // IsSendItem marks a running batch for the view; it is cleared again only in the
            // finished handler.
            View.IsSendItem = true;
            _batchProductSendItemService.SendItem(listOrder);
        }

        //发货进度变化事件处理
        public void _batchProductSendItemService_SendItemProgressChanged(int curValue, string progressInfo)
        {
            View.SetProgress(curValue, progressInfo);
        }

        //发货完成事件处理
        public void _batchProductSendSendItemService_SendItemFinshed(List<SendItemStateEntity> listSendState)
        {
            View.IsSendItem = false;
            this.View.RefreshOrderView(listSendState);
            int sendSuccessCount = listSendState.FindAll(s => s.Success).Count;
            //记录模块名称,项目名称,订单总量,发货成功数量,发货失败数量,发送时间
            Renrafen.ToolBox.Tool.ToolServer.RenrafenData.UploadFunDataNum("DOUYINOrderPrint", "订单发货数量", listSendState.Count, sendSuccessCount, listSendState.Count - sendSuccessCount, DateTime.Now);
        }
        #endregion

        /// <summary>
        /// 显示有快递公司指定物流单
        /// </summary>
        public DataTable GetShowShipCompnay()
        {
            return _shipTemplateService.GetShowShipCompnay();
        }
    }
}
