/*
 * Presenter for the member grade settings dialog: it builds its view on first use and hands grade
 * reads and updates straight through to services. Start prepares and shows the view, and the view
 * calls back through its Presenter reference. Dispose detaches and releases the view.
 */
using jalrero.OrderCRM.View;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IPresenter;
using jalrero.OrderCRM.IService;
using System.Collections.Generic;

namespace jalrero.OrderCRM.Presenter
{
    public class SMSMemberGradeSetPresenter : ISMSMemberGradeSetPresenter
    {
        private SMSMemberGradeSetView _smsmembergradesetvierew;
        private ISMSMemberManageService _smsmembermanageservice;
        private ISMSMemberGradeSetService _smsmembergradesetservice;
        private IUpdateSysDataService _updatesysdataservice;
        public SMSMemberGradeSetPresenter(ISMSMemberManageService smsmembermanageservice, ISMSMemberGradeSetService smsmembergradesetservice, IUpdateSysDataService updatesysdataservice)
        {
            _smsmembermanageservice = smsmembermanageservice;
            _smsmembergradesetservice = smsmembergradesetservice;
            _updatesysdataservice = updatesysdataservice;
        }

        /// <summary>
        /// Creates the view on first access and sets its Presenter back-reference so the view can
        /// call the methods below; the same instance is returned until Dispose clears the field.
        /// </summary>
        public SMSMemberGradeSetView View
        {
            get
            {
                if (_smsmembergradesetvierew == null)
                {
                    _smsmembergradesetvierew = new SMSMemberGradeSetView();
                    _smsmembergradesetvierew.Presenter = this;
                }
                return _smsmembergradesetvierew;
            }
        }


        public void Start()
        {
            // InitView runs before ShowDialog so the view is prepared before it is displayed.
            View.InitView();
            View.ShowDialog();
        }

        public IList<Sys_MemberGrade> GetMemberGradeList() 
        {
            return _smsmembermanageservice.GetmemberGradeList();
        }

        public void UpdateMemberGrade(IList<Sys_MemberGrade> memberGradeList, bool isCreat)
        {
             _smsmembergradesetservice.UpdateMemberGrade(memberGradeList,isCreat);
        }

        public bool UpdateHistoryMemberInfo()
        {
            // Passes (false, true) to the service, while UpdateSysDataPresenter calls the same
            // service method with (false, false); what the flags select is decided in the service.
            return _updatesysdataservice.UpdateMemberGrade(false, true);            
        }

        #region IPresenterBase 成员

        /// <summary>
        /// Clears the Presenter back-reference before disposing the view, then nulls the field so a
        /// later View access builds a fresh view.
        /// </summary>
        public void Dispose()
        {
            _smsmembergradesetvierew.Presenter = null;
            _smsmembergradesetvierew.Dispose();
            _smsmembergradesetvierew = null;
        }

        #endregion
    }
}
