/*
 * Presenter for the modal SMS template picker. Start stores the template type, initialises the
 * view for it, loads the list for that type with sub-series id 0, shows the dialog and returns its
 * result. Most other members pass straight through to the injected template-selection service, so
 * the view reaches the data layer only through this class. Opening the create or edit dialog goes
 * through a second presenter fetched lazily from ObjectGetter. The stored template type is handed
 * to that presenter, and the list is reloaded only when its dialog returns OK.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using jalrero.OrderCRM.IPresenter;
using jalrero.OrderCRM.View;
using jalrero.OrderCRM.IService;
using jalrero.OrderCRM.DbEntity;
using System.Windows.Forms;
namespace jalrero.OrderCRM.Presenter
{
    /// <summary>
    /// 短信模板选择界面控制类
    /// </summary>
    public class SMSTemplateSelectedPresenter : ISMSTemplateSelectedPresenter
    {
        /// <summary>
        /// 请求短信模板列表类型
        /// </summary>
        private int _templatetype;
        /// <summary>
        /// 短信模板选择视图,用来设置视图状态的
        /// </summary>
        private SMSTemplateSelectedView _smstemplateselectedview;

        /// <summary>
        /// 短信模板选择业务逻辑服务类
        /// </summary>
        private ISMSTemplateSelectedService _smstemplateselectedservice;
        /// <summary>
        /// 短信模板创建界面控制类
        /// </summary>
        private ISMSTemplateCreatedPresenter _smstemplatecreatedpresenter;

        /// <summary>
        /// 通过依赖注入构造短信模板选择界面控制类
        /// </summary>
        /// <param name="smstemplateselectedservice"></param>
        public SMSTemplateSelectedPresenter(ISMSTemplateSelectedService smstemplateselectedservice)
        {
            _smstemplateselectedservice = smstemplateselectedservice;
        }
        /// <summary>
        /// 短信模板选择界面视图
        /// </summary>
        private SMSTemplateSelectedView View
        {
            get
            {
                // Lazily created; it stays alive between Start calls until Dispose clears it.
                if (_smstemplateselectedview == null)
                {
                    _smstemplateselectedview = new SMSTemplateSelectedView();
                    _smstemplateselectedview.Presenter = this;
                }

                return _smstemplateselectedview;
            }
        }
        /// <summary>
        /// 短信模板创建界面
        /// </summary>
        private ISMSTemplateCreatedPresenter smstemplatecreatedpresenter
        {
            get {
                // Fetched once on first use and kept for the life of this presenter, even though
                // its Dispose is called after each dialog.
                if (_smstemplatecreatedpresenter == null)
                {
                    _smstemplatecreatedpresenter = ObjectGetter.GetPresenter<ISMSTemplateCreatedPresenter>();
                    
                }
                return _smstemplatecreatedpresenter;
            }
        }
       #region IPresenterBase 成员
        /// <summary>
       /// 短信模板选择界面视图启动方法
       /// </summary>
       /// <param name="templatetype"></param>
       /// <returns></returns>
        public DialogResult Start(int templatetype)
        {
            // Kept so OnStartTemplateCreateView can open the create dialog with the same type the
            // picker was started with.
            _templatetype = templatetype;
            View.InitView(templatetype);
            // A sub-series id of 0 is passed for the first load; GetTemplateList below forwards
            // the same pair of arguments to the service.
            View.GetTemplateListAndBindView(templatetype, 0);
            // Blocks until the dialog closes and returns its result. The view is kept, so the
            // caller should call Dispose afterwards.
            return View.ShowDialog();
        }

        /// <summary>
        /// 资源回收
        /// </summary>
        public void Dispose()
        {
            if (_smstemplateselectedview != null)
            {
                // Unlinked before disposal so the old view holds no reference back to this
                // presenter; the template-create presenter is not touched here.
                _smstemplateselectedview.Presenter = null;
                _smstemplateselectedview.Dispose();
                _smstemplateselectedview = null;
            }
        }
        #endregion

        #region ISMSTemplateSelectedPresenter 成员
        /// <summary>
        /// 获取根据模板类型
        /// </summary>
        /// <param name="templatetype"></param>
        /// <returns></returns>
        public IList<Sys_SmsTemplateSkuType> GetTemplateskuTypeList(int templatetype)
        {
            return _smstemplateselectedservice.GetTemplateskuTypeList(templatetype);
        }

        /// <summary>
        /// 根据模板类型和子系列ID号获取短信模板列表
        /// </summary>
        /// <param name="templatetype"></param>
        /// <param name="templateskuid"></param>
        /// <returns></returns>
        public IList<Sys_SmsTemplate> GetTemplateList(int templatetype, int templateskuid)
        {
            return _smstemplateselectedservice.GetTemplateList(templatetype, templateskuid);
        }


        /// <summary>
        /// 打开短信模板创建或编辑页面
        /// </summary>
        /// <param name="isEditor">是否编辑</param>
        /// <param name="templateId">模板Id</param>
        public void OnStartTemplateCreateView(bool isEditor, int templateId)
        {
           // Example: after Start(2), editing template 15 calls Start(2, true, 15) on the create
           // presenter. Only an OK result reloads the list; any other result leaves it as it was.
           DialogResult result=smstemplatecreatedpresenter.Start(_templatetype,isEditor,templateId);
           if (result == DialogResult.OK)
           {
               View.GetTemplateList();
           }
           // Called whether or not the dialog was accepted, right after the result has been read.
           smstemplatecreatedpresenter.Dispose();
        }

        /// <summary>
        /// 获取短信模板信息
        /// </summary>
        /// <returns></returns>
        public Sys_SmsTemplate GetTemplateMessage()
        {
           // Read from the view, which is created on demand if none exists at this point.
           return View.SmsTemplate;
        }
        /// <summary>
        /// 设置默认模板
        /// </summary>
        /// <param name="templateId"></param>
        /// <param name="templateType"></param>
        public void UpdateDefault(int templateId,int templateType)
        {
            // Both ids go to the service unchanged; the view decides which template becomes the
            // default for the type.
            _smstemplateselectedservice.UpdateDefault(templateId, templateType);
        }

        
        /// <summary>
        /// 根据模板ID获取模板
        /// </summary>
        /// <param name="templateId"></param>
        /// <returns></returns>
        public Sys_SmsTemplate GetTemplateById(int templateId)
        {
            return _smstemplateselectedservice.GetTemplateById(templateId);
        }

        /// <summary>
        /// 根据模板ID删除模板
        /// </summary>
        /// <param name="templateId"></param>
        public void DeleteTemplateById(int templateId)
        {
            _smstemplateselectedservice.DeleteTemplateById(templateId);
        }

        /// <summary>
        /// 短信模板唯一性
        /// </summary>
        /// <param name="template"></param>
        /// <returns></returns>
        public bool CheckTemplateIsAuditing(Sys_SmsTemplate template, out string msg)
        {
            // msg is filled by the service and handed back to the caller as is.
            return _smstemplateselectedservice.CheckTemplateIsAuditing(template,out msg);
        }

        /// <summary>
        /// 审核短信模板
        /// </summary>
        /// <param name="template"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public Sys_SmsTemplate AuditingTempalte(Sys_SmsTemplate template, out string msg,bool isAll)
        {
            // isAll is forwarded as is; what it selects is decided by the service.
            return _smstemplateselectedservice.AuditingTempalte(template, out msg, isAll);
        }

        /// <summary>
        /// 检查模板签名是否已经存在并且是审核通过的
        /// </summary>
        /// <param name="signName"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public Sys_SmsSignature CheckSignatureIsAuditing(string signName, out string msg)
        {
            return _smstemplateselectedservice.CheckSignatureIsAuditing(signName, out msg);
        }

        /// <summary>
        ///更新本地短信模板
        /// </summary>
        /// <param name="template"></param>
        public void UpdateTempl(Sys_SmsTemplate template)
        {
            _smstemplateselectedservice.UpdateTemplate(template);
        }

        /// <summary>
        /// 通过短信模板信息和签名获取短信模板
        /// </summary>
        /// <param name="templateMessage"></param>
        /// <param name="signaName"></param>
        public Sys_SmsTemplate GetTemplateByMessageAndSignature(string templateMessage, string signaName,int templatetype)
        {
            return _smstemplateselectedservice.GetTemplateByMessageAndSignature(templateMessage, signaName, templatetype);
        }
        #endregion


        
    }
}
