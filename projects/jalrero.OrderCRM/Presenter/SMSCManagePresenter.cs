/*
 * A thin presenter over IOrderListService for a modal SMS account dialog. Most methods pass
 * straight through to the service. Start shows the dialog and returns the user name the caller
 * should use afterwards. The view is created lazily and linked back to this presenter, and Dispose
 * unlinks and releases it.
 */
using jalrero.OrderCRM.IPresenter;
using jalrero.OrderCRM.View;
using System.Windows.Forms;
using jalrero.OrderCRM.IService;
using jalrero.OrderCRM.DbEntity;

namespace jalrero.OrderCRM.Presenter
{
    public class SMSCManagePresenter:ISMSCManagePresenter
    {
        private IOrderListService _orderListService;

        private SMSCManageView _smscManageview;

        public SMSCManagePresenter(IOrderListService orderListservice)
        {
            _orderListService = orderListservice;

        }

        /// <summary>
        /// The view is built on first access and cached until Dispose clears it.
        /// </summary>
        public SMSCManageView View
        {
            get
            {

                if (_smscManageview == null)
                {
                    _smscManageview = new SMSCManageView();

                    _smscManageview.presenter = this;
                }

                return _smscManageview;
            }
        }


        public SmsUserMessage GetSMSUserMessage(string userName)
        {
            string smsuserName = string.Empty;

            // Only the returned message object goes back to the caller; the name from the
            // service's out parameter stays local.
            SmsUserMessage smsmsage = _orderListService.GetSMSUser(userName, out smsuserName);

            return smsmsage;
        }

        public string OnBatchTurnSMSC(string userName)
        {
            return _orderListService.OnBatchTurnSMSC(userName); 

        }


        /// <summary>
        /// 启动界面
        /// </summary>
        public string  Start(string userName)
        {
            View.InitSMSCView(userName); 

            // ShowDialog blocks until the dialog closes, so the result and GetUserName below
            // reflect what the user did.
            DialogResult dr = View.ShowDialog();

            string sname = "";
            // The name changes only on OK with a non-empty name from the view. For example, with
            // "a" passed in, Cancel returns "a", and OK with an empty view name also returns "a".
            if (dr == DialogResult.OK)//转换成功
            {
                sname = View.GetUserName();

                if (string.IsNullOrEmpty(sname))
                {
                    sname = userName;
                }
            }
            else
            {
                sname = userName;
            }
            return sname;
        }

        public Sys_UserInfo GetUserInfo(string userName)
        {

            return _orderListService.GetUserInfoByUserName(userName);
        }

        public void UpdateOrInsertUserInfo(Sys_UserInfo userInfo)
        {
            _orderListService.UpdateOrInsertUserInfo(userInfo);
            
        }

        public void UpdateDefaultUserInfo()
        {
            _orderListService.UpdateDefaultUserInfo();
        }

        /// <summary>
        /// Clears the view's back reference before disposing it, then nulls the field so the next
        /// View access creates a fresh dialog.
        /// </summary>
        public void Dispose()
        {
            if (_smscManageview != null)
            {
                _smscManageview.presenter = null;

                _smscManageview.Dispose();

                _smscManageview = null;
            }
        }

        public void DeleteUsInfo()
        {
            _orderListService.DeleteUsInfo();
        }
    }
}
