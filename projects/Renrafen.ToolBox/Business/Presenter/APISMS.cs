using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Tool.SysAPI;

namespace Renrafen.ToolBox.Business.Presenter.ToolServer
{
    /// <summary>
    /// 系统短信任务接口：交给短信订单接口
    /// </summary>
    internal class APISMS : IAPISMS
    {
        private ISMSOrder _sms;

        public APISMS(ISMSOrder sms)
        {
            _sms = sms;
        }

        public ISMSOrder Sms
        {
            get { return _sms; }
            set { _sms = value; }
        }
    }
}
