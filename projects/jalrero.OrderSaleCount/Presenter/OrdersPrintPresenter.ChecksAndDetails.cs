/*
 * Holds the checks used when printing orders. The printer and template check and the template
 * manager are reached through other presenters. Two private helpers decide whether an address
 * falls within a template's provinces and which shipping service values a remark mentions. Two
 * plain property classes carry sender and receiver address fields.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.OrderSaleCount.Common;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IPresenter;
using jalrero.OrderSaleCount.IService;
using jalrero.OrderSaleCount.IView;
using jalrero.OrderSaleCount.View;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common.Model;
using Jalrero.OrderCommon.DzmdInfo.Model;
using Jalrero.OrderCommon.LogisticsTmp;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using RenrafenCommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

using Jalrero.OrderCommon.DeliveryTmp.Model;

namespace jalrero.OrderSaleCount.Presenter
{
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter
    {
        #region PublicMethod
        /// <summary>
        /// 检查打印机与模板是否合法
        /// </summary>
        /// <returns>返回为""表示通过，否则返回为说明</returns>
        public string CheckPrinterAndTmp()
        {
            // Returns an empty string when a printer and a template are both chosen; otherwise it
            // returns the joined messages.
            return this._ChoosePrinterAndTmpPresenter.Check();
        }

        public void StartInvoiceTemplateManageView()
        {
            // Opens the template manager on the template currently selected in the picker, which
            // is empty before the picker is started.
            StartInvoiceTemplateManageView(this._ChoosePrinterAndTmpPresenter.InvoiceTmp);
        }

        public void StartInvoiceTemplateManageView(string shipTemplateName)
        {
            this.InvoiceTemplateManagePresenter.Start(shipTemplateName);
        }
        /// <summary>
        /// 根据打印单的类型获取已打印的总数
        /// </summary>
        /// <returns></returns>
        public int GetTotalPrintCount(IList<Bill_order> listOrder, bool isUnite)
        {
            return ShipTmpAndLogisticNoPresenter.GetTotalPrintCount(listOrder, isUnite);
        }

        #endregion
        #region PrivateMethod
        /// <summary>
        /// 检查订单的收货地址是否在模版的省份内
        /// </summary>
        /// <param name="tempId">模版id</param>
        /// <param name="Address">订单的收货地址</param>
        /// <returns></returns>
        private bool CheckProvinces(int tempId, string Address)
        {
            // No stored provinces means the template has no restriction, so every address passes.
            string Provinces = DefaultProvincePresenter.getProvincesById(tempId);
            if (string.IsNullOrEmpty(Provinces))
            {
                return true;
            }
            // Provinces are separated by semicolons and matched as plain substrings; for example,
            // with provinces A;B an address containing B passes. An empty entry, such as one left
            // by a trailing semicolon, matches any address because IndexOf of an empty string
            // returns 0.
            string[] aryPro = Provinces.Split(new char[] { ';' });
            foreach (string s in aryPro)
            {
                if (Address.IndexOf(s) >= 0)
                {
                    return true;
                }
            }
            return false;

        }

        /// <summary>
        /// 进行备注匹配 返回得数组下表与快递公司服务类型得对照
        /// </summary>
        /// <param name="remark">需处理得备注</param>
        /// <returns></returns>
        private IList<string> CheckRemark(string remark)
        {
            IList<string> sreturn = new List<string>();
            IList<Sys_shipCompany> shipCompanyList = ToolServer.BaseData.GetShipCompanyList();
            string shipName;
            foreach (Sys_shipCompany c in shipCompanyList)
            {
                shipName = "";
                // Only the first two characters of each company name are matched, and names of two
                // characters or fewer are used whole. Several companies sharing a prefix can each
                // add a value, and the remark must not be null.
                if (c.Name.Length > 2)
                {
                    shipName = c.Name.Substring(0, 2);
                }
                else
                {
                    shipName = c.Name;
                }
                if (remark.IndexOf(shipName) >= 0)
                {
                    // Matched companies without a system mapping are skipped, so the result can be
                    // empty.
                    Sys_sysShipCompany sysShipCompany = ToolServer.BaseData.ConvertShipCompanyBySysId(c.Id, 1);
                    if (sysShipCompany != null)
                    {
                        sreturn.Add(sysShipCompany.Value);
                    }
                }
            }
            return sreturn;
        }
        #endregion


    }
    #region CapsulationArgument
    /// <summary>
    /// Plain carrier of sender address and contact fields, with no validation.
    /// </summary>
    public class DeliveryDetail
    {
        public string DeliveryProvince { get; set; }
        public string DeliveryCity { get; set; }
        public string DeliveryDistrict { get; set; }
        public string DeliveryStreetaddress { get; set; }
        public string DeliveryContact { get; set; }
        public string DeleveryPhone { get; set; }
    }
    public class ReceiverDetail
    {
        public string OrderReceiverstreetaddress { get; set; }
        public string OrderReceivername { get; set; }
        public string City { get; set; }
        public string Province { get; set; }
        public string Area { get; set; }
        public string ConsigneePhone { get; set; }
    }
    #endregion
}
