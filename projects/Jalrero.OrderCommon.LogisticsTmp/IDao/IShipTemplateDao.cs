/*
 * Declares the data-access contract for shipping print templates: reading and saving template rows
 * (Sys_shipTemplate) and their ShipTemplateEntity form, template label rows, printer-to-template
 * links and logistics-number rows. Lookups are keyed by id, by name, by a nullable show flag, or
 * by a condition string with positional values. The save methods differ in whether they return a
 * string.
 */
using System.Collections.Generic;
using System.Data;
using Jalrero.OrderCommon.Common.DbEntity;

namespace Jalrero.OrderCommon.LogisticsTmp.IDao
{
    using Renrafen.ToolBox.Common;

    /// <summary>
    /// Because this extends IDaoBase, every implementation must also satisfy that base contract
    /// from Renrafen.ToolBox.Common.
    /// </summary>
    public interface IShipTemplateDao: IDaoBase
    {
        /// <summary>
        /// A bare null literal is ambiguous between this bool? overload and the string overload at
        /// the end of the interface, so such a call will not compile without a cast or a typed
        /// variable.
        /// </summary>
        List<ShipTemplateEntity> GetShipTemplateEntity(bool? show);
        List<Sys_shipTemplate> GetAllShipTemplate(bool? show);
        /// <summary>
        /// 获取所有打印任务
        /// </summary>
        /// <returns></returns>
        IList<Bill_printerToTemplate> GetPrinterToTem();
        /// <summary>
        /// 保存模板信息
        /// </summary>
        /// <param name="template"></param>
        void SaveShipTemplate(Sys_shipTemplate template);
        /// <summary>
        /// 保存电子面单模板信息
        /// </summary>
        /// <param name="entity"></param>
        string SaveShipTemplateDzmd(ShipTemplateEntity entity);
        /// <summary>
        /// Unlike SaveShipTemplateDzmd, this returns nothing, so a caller that needs a string back
        /// must use that method instead.
        /// </summary>
        void AddDzmd(ShipTemplateEntity entity);
        /// <summary>
        /// 保存模板信息+标签信息
        /// </summary>
        /// <param name="entity"></param>
        string SaveShipTemplateAndLables(ShipTemplateEntity entity);

        /// <summary>
        /// 根据模板ID删除模板
        /// </summary>
        /// <param name="templateId">模板ID</param>
        void DeleteShipTemplateById(int templateId);

        /// <summary>
        /// 根据模板ID获取还原数据
        /// </summary>
        /// <param name="prototypeId">模板Id</param>
        /// <returns>还原数据实体</returns>
        ShipTemplateEntity GetReducationData(int prototypeId);

        /// <summary>
        /// 从原有模板获取各个快递公司的显示模版，进行初始化
        /// </summary>
        DataTable GetShowShipCompnay();
        /// <summary>
        /// The lookup takes a printer string alongside the template id, so a template id alone is
        /// not enough to select a Bill_logisticsNo.
        /// </summary>
        Bill_logisticsNo GetLogisticsNoByTemplateId(int templateId,string printer);

        Sys_shipTemplate GetShipTemplateById(int id);
        void SaveShipTmpLogisticNo(Bill_logisticsNo bill_logisticsNo);

        void InsertPrintToShipTemplate(IList<Bill_printerToTemplate> listPrinterToTemplate);

        void SavePrinterToTmp(IList<Bill_printerToTemplate> listPrinterToTmp);
        
        void InsertLogisticNo(IList<Bill_logisticsNo> listLogisticsNo);

        /// <summary>
        /// 获取模板集合
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        IList<Sys_shipTemplate> GetSysShipTemplatesList(string strWhere);

        /// <summary>
        /// 获取第一个表格模板
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        Sys_shipTemplateLable GetFirstSysShipTemplateLableByWhere(string strWhere, params object[] param);

        /// <summary>
        /// 获取物流模板标签的信息根据条件
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        IList<Sys_shipTemplateLable> GetTemplateStaticInfos(string strWhere, params object[] param);

        /// <summary>
        /// 插入模板和标签
        /// </summary>
        /// <param name="template"></param>
        /// <param name="lables"></param>
        void InsertShipTemplateAndLabel(Sys_shipTemplate template, IList<Sys_shipTemplateLable> lables);

        bool IsDzmd(string shipCompanyname);

        Sys_shipTemplate GetTemplateByName(string shipTemplateName);

        ShipTemplateEntity CreateShipTemplateEntity(Sys_shipTemplate template);

        /// <summary>
        /// 获取所有京东和拍拍的模版
        /// </summary>
        /// <returns></returns>
        IList<Sys_shipTemplate> GetJDandPTtemplate();

        /// <summary>
        /// 获取模板绑定的快递公司ID
        /// </summary>
        /// <returns></returns>
        DataTable GetShipCompanyIds();

        /// <summary>
        /// Both parameters are strings, with the print info first and the template name second;
        /// swapping them still compiles, so check the argument order at each call.
        /// </summary>
        void UpdateShiptemplatePrintInfo(string printInfo, string shiptemplatename);

        ShipTemplateEntity GetShipTemplateEntity(string shipTemplateName);
    }
}
