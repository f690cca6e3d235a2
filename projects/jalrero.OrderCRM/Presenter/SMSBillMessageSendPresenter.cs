/*
 * Drives a bill-order view from which orders are picked for texting, and hands the chosen orders
 * to the general SMS send presenter. Start stores the order state and sets up the view, the order
 * grid, the shop combo and a fixed list of day ranges. Queries coming from the view pass straight
 * through to the service. OnStartMessageSend maps the stored order state to a send type, runs the
 * send dialog, then disposes that dialog's view. The send presenter's update event is relayed
 * through this class's own UpdateSmsUserMessageed event, which is subscribed once, when the send
 * presenter is first fetched.
 */
using System;
using System.Collections.Generic;
using jalrero.OrderCRM.View;
using System.Windows.Forms;
using jalrero.OrderCRM.IPresenter;
using jalrero.OrderCRM.IService;
using jalrero.OrderCRM.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.OrderCRM.Presenter
{
    public class SMSBillMessageSendPresenter:ISMSBillMessageSendPresenter
    {
        /// <summary>
        /// Start sets this and OnStartMessageSend reads it to choose the send type, so Start must
        /// run before a send.
        /// </summary>
        public int OrderState { get; set; }

        private SMSBillMessageSendView _smsbillmessagesendview;

        private ISMSBillMessageSendService _smsbillmessagesendservice;

        private ISMSMessageSendPresenter _smsmessagesendpresenter;

        public SMSBillMessageSendPresenter(ISMSBillMessageSendService smsbillmessagesendservice)
        {
            this._smsbillmessagesendservice = smsbillmessagesendservice; 
        }

        /// <summary>
        /// Creates the view on first access and links it back to this presenter. Dispose clears the
        /// field, so the next access builds a fresh view.
        /// </summary>
        private SMSBillMessageSendView View
        {
            get
            {
                if (this._smsbillmessagesendview == null)
                {
                    this._smsbillmessagesendview = new SMSBillMessageSendView();

                    this._smsbillmessagesendview.Presenter = this;
                }

                return this._smsbillmessagesendview;
            }
        }

        public UserControl DisplayView
        {
            get
            {
                return this.View;
            }
        }

        /// <summary>
        /// Fetched once from ObjectGetter. The relay handler is attached only on that first fetch,
        /// so repeated access never subscribes it twice.
        /// </summary>
        private ISMSMessageSendPresenter SmsMessageSendPresenter
        {
            get
            {
                if (this._smsmessagesendpresenter == null)
                {
                    this._smsmessagesendpresenter = ObjectGetter.GetPresenter<ISMSMessageSendPresenter>();

                    this._smsmessagesendpresenter.UpdateSmsUserMessageed += new UpdateSmsUserMessage(_smsmessagesendpresenter_UpdateSmsUserMessageed);

                }

                return this._smsmessagesendpresenter; 
            }
        }

        public void Start(int orderState)
        {
            this.OrderState = orderState;
            View.SetView(orderState);
            View.InitdgvBillOrderInfo();

            this.View.InitcmbShop(GetShopImgList());

            View.InitcmbTradeTime(GetAllDataList()); 
        }


        public IList<Bill_order> GetBillOrderList(int shopid, string orderCode, string receicverName, string tradeTime, int orderState, string mobile)
        {
            return _smsbillmessagesendservice.GetBillOrderList(shopid,orderCode,receicverName,tradeTime,orderState,mobile);
        }

        public string GetShopNameByShopId(int shopId)
        {
            return _smsbillmessagesendservice.GetShopNameByShopId(shopId); 
        }

        private IList<BeanWithImg> GetShopImgList()
        {
            return _smsbillmessagesendservice.GetAllShopImg();
        }

        /// <summary>
        /// Each Name is a display label and each Value is the matching day count as text, for
        /// example "3" for the last three days.
        /// </summary>
        private IList<Bean> GetAllDataList()
        {
            IList<Bean> dataList = new List<Bean>();

            dataList.Add(new Bean { Name = "近1天", Value = "1" });

            dataList.Add(new Bean { Name = "近3天", Value = "3" });

            dataList.Add(new Bean { Name = "近7天", Value = "7" });

            dataList.Add(new Bean { Name = "近15天", Value = "15" });


            return dataList; 
        }



        public void OnStartMessageSend(IList<Bill_order> orderList)
        {

            // State 0 gives send type 0 + 2 = 2, which the send presenter lays out as a bill view
            // with template type 1. Any other state sends type 3, which loads template type 5.
            if (OrderState == 0)//待审核
            {
                SmsMessageSendPresenter.Start(null, null, orderList, Convert.ToInt32(OrderState) + 2);
            }
            else
            {
                SmsMessageSendPresenter.Start(null, null, orderList, 3);
            
            }

            
            // Start shows the dialog with ShowDialog, so this runs only after the dialog closes.
            // The send presenter stays cached, and its next Start builds a new view.
            SmsMessageSendPresenter.Dispose();


        }

        public event UpdateSmsUserMessage UpdateSmsUserMessageed;

        /// <summary>
        /// Passes the send presenter's notification on to this presenter's subscribers. The null
        /// check skips it when nobody listens.
        /// </summary>
        void _smsmessagesendpresenter_UpdateSmsUserMessageed()
        {
            if (UpdateSmsUserMessageed != null)
            {
                this.UpdateSmsUserMessageed();
            }
        }

        /// <summary>
        /// Clears the view's back reference before disposing it, then drops the field so View
        /// creates a new one.
        /// </summary>
        private void Dispose()
        {
            if (_smsbillmessagesendview != null)
            {
                this._smsbillmessagesendview.Presenter = null;

                this._smsbillmessagesendview.Dispose();

                this._smsbillmessagesendview = null;
            } 
        }
    }
}
