/*
 * Drives the modal dialog for creating or editing an SMS template. Start records the template type
 * and fills SMSTemplateCreatedView with a default template, tag list, signature list and sku type
 * list from the two services. It then shows the view with ShowDialog and returns the result. While
 * the dialog is open, the view calls back into the public members to check for duplicates, save
 * templates and signatures, add links and request auditing, and most of these pass straight to
 * ISMSTemplateCreatedService. The view is created lazily and kept until Dispose is called.
 */
using System.Collections.Generic;
using jalrero.OrderCRM.View;
using jalrero.OrderCRM.IService;
using jalrero.OrderCRM.IPresenter;
using jalrero.OrderCRM.DbEntity;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.OrderCRM.Presenter
{
    public class SMSTemplateCreatedPresenter : ISMSTemplateCreatedPresenter
    {

        /// <summary>
        /// Saved by Start so that SetSignatureName can rebuild the signature list for the same type
        /// while the dialog is open.
        /// </summary>
        private int _templatetype;
        private SMSTemplateCreatedView _smstemplatecreatedview;
        private ISMSTemplateCreatedService _smstemplatecreatedservice;
        private ISMSTemplateSelectedService _smstemplateselectedservice;
        private ISMSSignatureManagerPresenter _smsSignatureManagerPresenter;
        public SMSTemplateCreatedPresenter(ISMSTemplateSelectedService smstemplateselectedservice, ISMSTemplateCreatedService smstemplatecreatedservice)
        {
            this._smstemplatecreatedservice = smstemplatecreatedservice;
            this._smstemplateselectedservice = smstemplateselectedservice;

        }
        /// <summary>
        /// Built on first read with a back reference to this presenter; it persists across Start
        /// calls until Dispose clears it.
        /// </summary>
        private SMSTemplateCreatedView View
        {
            get
            {
                if (_smstemplatecreatedview == null)
                {
                    _smstemplatecreatedview = new SMSTemplateCreatedView();
                    _smstemplatecreatedview.Presenter = this;
                }
                return _smstemplatecreatedview;
            }
        }

        private ISMSSignatureManagerPresenter SMSSignatureManagerPresenter
        {
            get
            {
                if (_smsSignatureManagerPresenter == null)
                {
                    _smsSignatureManagerPresenter = ObjectGetter.GetPresenter<ISMSSignatureManagerPresenter>();
                }
                return _smsSignatureManagerPresenter;
            }
        }

        public DialogResult Start(int templatetype, bool isEditor, int templateId)
        {
            _templatetype = templatetype;
            // A sku id of 0 is passed, so the first template shown depends only on the type. All
            // the Init calls run before InitView and ShowDialog, which blocks until the dialog
            // closes.
            this.View.InitTemplateMessage(GetTemplate(templatetype, 0));
            this.View.InittagLblPanal(GetTemplateTagsList(templatetype));
            this.View.InitcmbSignature(GetSignature(templatetype));//初始化签名列表
            this.View.InitcmbTempalteskuType(GetTemplateskutypelist(templatetype));//初始化莫类型列表
            this.View.InitView(templatetype, isEditor, templateId);
            return View.ShowDialog();
        }

        /// <summary>
        /// Each sku type becomes a name/id pair; a null or empty list yields the single entry 常用
        /// with value "5", so the combo always has an item.
        /// </summary>
        private IList<Bean> GetTemplateskutypelist(int templatetype)
        {
             IList<Bean> retList = new List<Bean>();
             IList<Sys_SmsTemplateSkuType> skuTypeList = _smstemplateselectedservice.GetTemplateskuTypeList(templatetype);
             if (skuTypeList != null && skuTypeList.Count > 0)
             {
                 foreach (Sys_SmsTemplateSkuType skuType in skuTypeList)
                 {
                     Bean bean = new Bean();
                     bean.Name = skuType.TemplateSkuName;
                     bean.Value = skuType.TemplateSkuId.ToString();
                     retList.Add(bean);
                 }
             }
             else
             {
                 Bean bean = new Bean();
                 bean.Name = "常用";
                 bean.Value = "5";
                 retList.Add(bean);
             }

             return retList;
        }

        /// <summary>
        /// 根据消息类型初始化消息模板
        /// </summary>
        /// <param name="templatetype"></param>
        /// <returns></returns>
        private  Sys_SmsTemplate GetTemplate(int templatetype,int templateskuid)
        {
            return this._smstemplatecreatedservice.GetTemplate(templatetype, templateskuid);
        }
        /// <summary>
        /// 根据模板类型得到所有标签链
        /// </summary>
        /// <param name="templatetype"></param>
        /// <returns></returns>
        private IList<string> GetTemplateTagsList(int templatetype)
        {
            return this._smstemplatecreatedservice.GetTemplateTagsList(templatetype);
        }
        /// <summary>
        /// 初始化签名类型
        /// </summary>
        /// <param name="templatetype"></param>
        /// <returns></returns>
        private IList<Bean > GetSignature(int templateType)
        {
            IList<Bean> retList = new List<Bean>();
            // Types 2 and 3 always get the two fixed entries 示例平台 ("1") and 示例店铺 ("2"), and stored
            // signatures are never queried for them.
            if (templateType == 2 || templateType == 3)
            {
                Bean bean1 = new Bean();
                bean1.Name = "示例平台";
                bean1.Value = "1";
                retList.Add(bean1);

                Bean bean2 = new Bean();
                bean2.Name = "示例店铺";
                bean2.Value = "2";
                retList.Add(bean2);
            }
            else
            {
                // Other types list every stored signature as name and Id; for example, Id 12 gives
                // value "12". If none are stored, the same two fixed entries are used instead.
                IList<Sys_SmsSignature> signatures = _smstemplatecreatedservice.GetALLSignature();
                if (signatures != null && signatures.Count > 0)
                {
                    foreach (Sys_SmsSignature item in signatures)
                    {
                        Bean bean = new Bean();
                        bean.Name = item.SignatureName;
                        bean.Value = item.Id.ToString();
                        retList.Add(bean);

                    }
                }
                else
                {
                    Bean bean2 = new Bean();
                    bean2.Name = "示例平台";
                    bean2.Value = "1";
                    retList.Add(bean2);

                    Bean bean3 = new Bean();
                    bean3.Name = "示例店铺";
                    bean3.Value = "2";
                    retList.Add(bean3);
                }
            }
            return retList;
        }
        /// <summary>
        /// 根据模板ID取模板
        /// </summary>
        /// <param name="templateid"></param>
        /// <returns></returns>
        private Sys_SmsTemplate GetTemplateById(int templateid)
        {
            return this._smstemplatecreatedservice.GetTemplateById(templateid);
        }

        /// <summary>
        /// The duplicate check, the saves and the auditing update below are direct pass-throughs to
        /// ISMSTemplateCreatedService.
        /// </summary>
        public bool CheckTemplateRepeat(int templateskuid,string message)
        {
            return _smstemplatecreatedservice.CheckTemplateRepeat(templateskuid,message);
        }

        public void InsertTempalte(Sys_SmsTemplate template,bool isEditor)
        {
            _smstemplatecreatedservice.InsertTempalte(template,isEditor);
        }

        /// <summary>
        /// Detaches and disposes the view and clears the field so the next Start builds a new
        /// dialog; with no view it does nothing.
        /// </summary>
        public void Dispose()
        {
            if (_smstemplatecreatedview != null)
            {
                _smstemplatecreatedview.Presenter = null;
                _smstemplatecreatedview.Dispose();
                _smstemplatecreatedview = null;
            }
           
        }

        public void InsertSignature(Sys_SmsSignature signa)
        {
            _smstemplatecreatedservice.InsertSignature(signa);
        }

        public bool CheckSigbature(string signa)
        {
            return _smstemplatecreatedservice.CheckSigbature(signa);
        }

        /// <summary>
        /// Shows AddLinkView modally and returns its Url on OK; any other result returns an empty
        /// string rather than null.
        /// </summary>
        public string OnAddLink()
        {
            AddLinkView addLink = new AddLinkView();
           DialogResult result= addLink.ShowDialog();

           if (result == DialogResult.OK)
           {
               return addLink.Url;
           }
           return "";
        }

        /// <summary>
        /// Opens the signature manager, then refills the signature combo using the type saved by
        /// Start. Before any Start that type is 0, and reading View creates a view if none exists.
        /// </summary>
        public void SetSignatureName()
        {
            this.SMSSignatureManagerPresenter.Start();
            this.View.InitcmbSignature(GetSignature(_templatetype));
        }

        public bool UpdateTemplateAuditing(int id, out string msg)
        {
            return _smstemplatecreatedservice.UpdateTemplateAuditing(id,out msg);
        }
    }
}
