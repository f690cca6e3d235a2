/*
 * Declares the data access for SMS templates: loading and saving a default template by template
 * type, recording a send batch, and logging failed sends as SMSSendLog rows.
 */
using Renrafen.ToolBox.Common;
using Jalrero.OrderCommon.SmsTmp.DbEntity;

namespace Jalrero.OrderCommon.SmsTmp.IDao
{
    public interface ISMSTemplateManageDao:IDaoBase
    {
        /// <summary>
        /// 获取当前店铺默认短信模板
        /// </summary>
        /// <returns></returns>
        Sys_SmsDefualtTemplate GetSmsTemplateByshopid(int templateType);

        /// <summary>
        /// 修改或插入默认短信模板
        /// </summary>
        /// <param name="smsTemplate"></param>
        void InsertOrUpdateSmsTemplate(Sys_SmsDefualtTemplate smsTemplate);

        void InsertSendBatch(string BatchNo, int templateType);

        void InsertSendFailsLog(SMSSendLog sms);
    }
}
