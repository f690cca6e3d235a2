/*
 * Hosts the SMS template management screen and hands out embedded child views: the bill-order SMS
 * view and the per-type template list. Both child presenters are fetched lazily from ObjectGetter.
 * Their update events are chained into this presenter's UpdateSmsUserMessageed, so notifications
 * from either child reach this class's subscribers. The main view is created once and initialised
 * only on the first parameterless Start.
 */
using jalrero.OrderCRM.IPresenter;
using jalrero.OrderCRM.View;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using jalrero.OrderCRM.DbEntity;
using Renrafen.CommonUtil;

namespace jalrero.OrderCRM.Presenter
{
    public class SMSTemplateManagePresenter:ISMSTemplateManagePresenter
    {
        private SMSTemplateManageView _smstemplatemanageview;

        private ISMSBillMessageSendPresenter _smsbillMessagesendpresenter;

        private ISMSTemplateChildManagePresenter _smstamplatechildmanagepresenter;

        public SMSTemplateManagePresenter()
        {

        }

        /// <summary>
        /// Built on first access and linked back to this presenter; nothing here clears it, so one
        /// view serves every call.
        /// </summary>
        private SMSTemplateManageView View
        {
            get 
            {
                if (this._smstemplatemanageview == null)
                {
                    this._smstemplatemanageview = new SMSTemplateManageView();

                    this._smstemplatemanageview.Presenter = this;
                }

                return this._smstemplatemanageview;
            }
        }

        private ISMSBillMessageSendPresenter SmsBillMessageSendPresenter
        {
            get
            {
                if (_smsbillMessagesendpresenter == null)
                {
                    _smsbillMessagesendpresenter = ObjectGetter.GetPresenter<ISMSBillMessageSendPresenter>();

                    // The bill presenter reuses the relay handler written for the child template
                    // presenter, so both children feed one event.
                    _smsbillMessagesendpresenter.UpdateSmsUserMessageed += new UpdateSmsUserMessage( _smstamplatechildmanagepresenter_UpdateSmsUserMessageed );
                }

                return _smsbillMessagesendpresenter;
            }
        }

        private ISMSTemplateChildManagePresenter SmsTemplateChildManagePresenter
        {
            get
            {
                if (_smstamplatechildmanagepresenter == null)
                {
                    _smstamplatechildmanagepresenter = ObjectGetter.GetPresenter<ISMSTemplateChildManagePresenter>();

                    _smstamplatechildmanagepresenter.UpdateSmsUserMessageed += new UpdateSmsUserMessage(_smstamplatechildmanagepresenter_UpdateSmsUserMessageed);
                }

                return _smstamplatechildmanagepresenter;
            }
        }

        /// <summary>
        /// Reading or writing forwards to the child template presenter, which is fetched on first
        /// use.
        /// </summary>
        public bool IsChange
        {
            get
            {
                return this.SmsTemplateChildManagePresenter.IsChange;
            }
            set
            {
                this.SmsTemplateChildManagePresenter.IsChange = value;
            }
        }

        public System.Windows.Forms.UserControl Start()
        {
            // Checks the field rather than the property, so InitView runs only while no view
            // exists; later calls return the existing view unchanged.
            if (_smstemplatemanageview == null)
            {
                this.View.InitView();
            }

            return this.View;
        }

        public void OnStartView(TabPage tabPage)
        {
            this.View.InitDisplayView(tabPage);
        }

        public UserControl OnStartBillSend(int orderState)
        {
            // The bill presenter keeps one cached view, so each call re-initialises that same
            // control for the new order state and returns it.
            this.SmsBillMessageSendPresenter.Start(orderState);

            return this.SmsBillMessageSendPresenter.DisplayView;

        }


        public UserControl onStartChildTemplateManage(int templateType)
        {
            this.SmsTemplateChildManagePresenter.Start(templateType);

            return this.SmsTemplateChildManagePresenter.DisplayView; 
        }

        /// <summary>
        /// Unlike the parameterless Start, this skips InitView and only switches the display to the
        /// given template type.
        /// </summary>
        public UserControl Start(int templateType)
        {
            View.DisplayViewByTemplateType(templateType); 
            return this.View;
        }


        public event UpdateSmsUserMessage UpdateSmsUserMessageed;

        /// <summary>
        /// Handles updates from both child presenters and is skipped when nothing subscribes here.
        /// </summary>
        void _smstamplatechildmanagepresenter_UpdateSmsUserMessageed()
        {
            if (UpdateSmsUserMessageed != null)
            {
                UpdateSmsUserMessageed();
            }
        }

      
    }
}
