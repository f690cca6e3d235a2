/*
 * Drives the batch shipping dialog. Start binds the orders and shows the form, and SendItem hands
 * the orders to the shipping service. The service's progress and finish events, attached in the
 * constructor, update the form and report success and failure counts. SendItemResponse separately
 * posts two trade-trace messages per order through Taobao's message service, one for packaged and
 * one for out of warehouse, and retries each once. The remaining members pass shop, system image,
 * order state and logistics number lookups straight to the services.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using jalrero.OrderSaleQuery.DbEntity;
using jalrero.OrderSaleQuery.IPresenter;
using jalrero.OrderSaleQuery.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using jalrero.OrderSaleQuery.View;
using Renrafen.ToolBox.DbEntity;
using Top.Api.Request;
using Top.Api.Response;
using System.Threading;
using System.Data;

namespace jalrero.OrderSaleQuery.Presenter
{
    public class BatchSendItemPresenter : IBatchSendItemPresenter
    {
        private Thread thread;
      private IBatchSendItemService _batchSendItemService;
      private IBatchEditPrintInfoService _batchEditPrintInfoService;
      private IShipTemplateService _shipTemplateService;
      private IShipTmpAndLogisticNoPresenter _shipTmpAndLogisticNoPresenter;
      public IBatchSendItemPresenter Presenter { get; set; }
      private BatchSendItemView _batchSendItemView;
      private BatchSendItemView View
      {
        get
        {
          if (_batchSendItemView == null)
          {
            // The form is created on first use with a reference to this presenter and to the
            // template and logistics number presenter given to the constructor.
            _batchSendItemView = new BatchSendItemView {Presenter = this,ShipTmpAndLogisticNoPresenter = _shipTmpAndLogisticNoPresenter};
          }
          return _batchSendItemView;
        }
      }
      public BatchSendItemPresenter(IBatchSendItemService batchSendItemService, IBatchEditPrintInfoService batchEditPrintInfoService,IShipTemplateService shipTemplateService,IShipTmpAndLogisticNoPresenter shipTmpAndLogisticNoPresente)
      {
        _batchSendItemService = batchSendItemService;
        _batchEditPrintInfoService = batchEditPrintInfoService;
        _shipTemplateService = shipTemplateService;
        _shipTmpAndLogisticNoPresenter = shipTmpAndLogisticNoPresente;
          
        // Handlers are attached once here and stay for the presenter's lifetime; nothing in this
        // class detaches them.
        _batchSendItemService.SendItemProgressChanged+=new SendItemProgressChanged(__batchSendItemService_SendItemProgressChanged);

        _batchSendItemService.SendItemFinished+=new SendItemFinished(__batchSendItemService_SendItemFinshed);
      }


      public void Start(int cannotSendCount,IList<Bill_order> orderList)
      {
          View.BindView(cannotSendCount, orderList);
              View.ShowDialog();
      }
      /// <summary>
      /// 批量发货订单
      /// </summary>
      /// <param name="listOrder"></param>
      public void SendItem(IList<Bill_order> listOrder)
      {
        // The progress display gets the message, the order count and 0 before the service starts.
        // IsSendItem marks the form as busy until the finish handler or StopSend clears it.
        View.InitialView("正在发货请稍候......", listOrder.Count,0);
        View.IsSendItem = true;
        _batchSendItemService.SendItem(listOrder);
      }

      public void SendItemResponse(object _billOrderList)
      {
          try
          {
              // The object parameter matches the ParameterizedThreadStart signature. A value that
              // is not an order list becomes null here, and the loop's resulting exception is only
              // logged.
              IList<Bill_order> listOrderServer = _billOrderList as IList<Bill_order>;

              foreach (Bill_order order in listOrderServer)
              {

                  Sys_shop shopInfo = ToolServer.ShopData.GetShopById(order.Shopid);

                  //电子面单 全链路回传
                  TmcMessageProduceRequest req = new TmcMessageProduceRequest();
                  req.Topic = "taobao_jds_TradeTrace";
                  // The content is a JSON string built by hand: the order code as tid, the shop's
                  // user name as seller_nick, the status, and the Taobao server time formatted
                  // yyyy-MM-dd HH:mm:ss.
                  req.Content = "{\"tid\":" + order.Ordercode + ",\"seller_nick\":\"" + shopInfo.Username + "\",\"status\":\"X_PACKAGED\",\"action_time\":\"" + ToolServer.Taobao.TaobaoTime.ToString("yyyy-MM-dd HH:mm:ss") + "\"}";

                  TmcMessageProduceResponse rsp = ToolServer.Taobao.Tmc.MessageProduce(req, order.Shopid);

                  // A response that came back but reports failure is retried once and, if it fails
                  // again, logged with its error message. A null response is logged without a
                  // retry.
                  if (rsp != null && !rsp.IsSuccess)
                  {
                      //重试 一次
                      rsp = ToolServer.Taobao.Tmc.MessageProduce(req, order.Shopid);
                      if (rsp != null && !rsp.IsSuccess)
                      {
                          Log.WriteLog("订单全链路回传失败" + rsp.ErrMsg);
                      }
                  }
                  else if (rsp == null)
                  {
                      Log.WriteLog("订单全链路调用失败");
                  }


                  // The same request object is reused with only the content replaced. The second
                  // message therefore goes to the same topic for the same order, now with status
                  // X_OUT_WAREHOUSE and a fresh timestamp.
                  req.Content = "{\"tid\":" + order.Ordercode + ",\"seller_nick\":\"" + shopInfo.Username + "\",\"status\":\"X_OUT_WAREHOUSE\",\"action_time\":\"" + ToolServer.Taobao.TaobaoTime.ToString("yyyy-MM-dd HH:mm:ss") + "\"}";

                  rsp = ToolServer.Taobao.Tmc.MessageProduce(req, order.Shopid);

                  if (rsp != null && !rsp.IsSuccess)
                  {
                      //重试 一次
                      rsp = ToolServer.Taobao.Tmc.MessageProduce(req, order.Shopid);
                      if (rsp != null && !rsp.IsSuccess)
                      {
                          Log.WriteLog("订单全链路回传失败" + rsp.ErrMsg);
                      }
                  }
                  else if (rsp == null)
                  {
                      Log.WriteLog("订单全链路调用失败");
                  }

              }
          }
          catch(Exception ex)
          {
              // Any exception ends the whole loop, so orders after the failing one get no
              // messages; only the exception's message text is logged.
              Log.WriteLog(ex.Message);
          }
          
          finally
          {

              // The finally block aborts the thread held in the field, when one has been set.
              if (thread != null)
              {
                  thread.Abort();
              }
          }
          
         
      }

      /// <summary>
      /// 停止发货
      /// </summary>
      public void StopSend()
      {
        // Clearing IsSendItem before stopping the service lets the form leave busy mode right
        // away.
        View.IsSendItem=false;
        _batchSendItemService.Stop();
      }

      /// <summary>
      /// 修改订单为发货状态
      /// </summary>
      public void UpdateBillOrder(IList<Bill_order> billOrders)
      {
          _batchSendItemService.UpdateBillOrder(billOrders);
      }

      public void __batchSendItemService_SendItemProgressChanged(int curValue, string progressInfo)
      {
        View.SetProgress(curValue, progressInfo);
      }
      public void __batchSendItemService_SendItemFinshed(List<SendItemStateEntity> listSendState)
      {
          View.IsSendItem = false;
          View.RefreshOrderView(listSendState);
          // Successes are counted and failures are taken as the remainder. For example, 10 states
          // with 7 successful gives 7 and 3, which are uploaded with the total 10 and the current
          // time.
          int success = 0, fail = 0;
          for (int i = 0; i < listSendState.Count; i++)
          {
              if (listSendState[i].Success) success++;
          }
          fail = listSendState.Count - success;

          ToolServer.RenrafenData.UploadFunDataNum("IxvonexOrderPrint", "订单发货数量", success + fail, success, fail, DateTime.Now);
      }
    
        /// <summary>
        /// 买案例：得到所有的物流公司信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetShowShipCompnay()
        {
            return _shipTemplateService.GetShowShipCompnay();
        }

      /// <summary>
      /// 读取系统图标
      /// </summary>
      /// <param name="sysId"></param>
      /// <returns></returns>
        public Image GetSysImage(int sysId)
        {
            return _batchSendItemService.GetSysImage(sysId);
        }

      /// <summary>
      /// 得到目前店铺
      /// </summary>
      /// <param name="shopId"></param>
      /// <returns></returns>
        public Renrafen.ToolBox.DbEntity.Sys_shop GetShopById(int shopId)
        {
            return _batchSendItemService.GetShopById(shopId);
        }

      /// <summary>
      ///  得到订单的状态
      /// </summary>
      /// <param name="state"></param>
      /// <returns></returns>
        public string GetOrderState(int state)
        {
            return _batchSendItemService.GetOrderState(state);
        }

      /// <summary>
      /// 验证物流单号是否重复
      /// </summary>
      /// <param name="logisticNo"></param>
      /// <returns></returns>
        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            return _batchSendItemService.GetOrderByLogisticNo(logisticNo);
        }
    }
}
