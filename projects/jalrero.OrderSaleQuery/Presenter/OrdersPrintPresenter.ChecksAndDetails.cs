/*
 * Part of the order print presenter. Validation and print-count queries go to the ship-template
 * and printer/template sub-presenters, and two private helpers match order text against configured
 * data. CheckProvinces tests an address against a template's semicolon-separated province list.
 * CheckRemark finds shipping companies whose name prefix appears in a remark. Two plain property
 * classes hold sender and receiver address fields.
 */
#region
using System;
using System.Collections.Generic;
using jalrero.Common;
using jalrero.DbEntity;
using jalrero.OrderSaleQuery.Common;
using jalrero.OrderSaleQuery.DbEntity;
using jalrero.OrderSaleQuery.IPresenter;
using jalrero.OrderSaleQuery.IService;
using jalrero.OrderSaleQuery.View;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.LogisticsTmp;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using RenrafenCommonUtil;
using Renrafen.ToolBox.Tool;
#endregion

namespace jalrero.OrderSaleQuery.Presenter
{
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter
    {
        /// <summary>
        /// 检查物流单跟物流公司
        /// </summary>
        /// <returns></returns>
        public string CheckShipTmpAndLogisticNo()
        {
            return ShipTmpAndLogisticNoPresenter.Check();
        }

        /// <summary>
        /// 检查打印机和模板
        /// </summary>
        /// <returns></returns>
        public string CheckPrinterAndTmp()
        {
            return _ChoosePrinterAndTmpPresenter.Check();
        }

        /// <summary>
        /// 打开发票管理界面
        /// </summary>
        public void StartInvoiceTemplateManageView()
        {
            // Opens the invoice template manager on the invoice template currently chosen in the
            // printer and template selector.
            StartInvoiceTemplateManageView(_ChoosePrinterAndTmpPresenter.InvoiceTmp);
        }

        public void StartInvoiceTemplateManageView(string shipTemplateName)
        {
            InvoiceTemplateManagePresenter.Start(shipTemplateName);
        }

        /// <summary>
        /// 获取订单总打印次数
        /// </summary>
        /// <param name="listOrder"></param>
        /// <param name="isUnite"></param>
        /// <returns></returns>
        public int GetTotalPrintCount(IList<Bill_order> listOrder, bool isUnite)
        {
            return ShipTmpAndLogisticNoPresenter.GetTotalPrintCount(listOrder, isUnite);
        }

        #region 物流运单相关 联打

        /// <summary>
        /// 检查订单地址是否符合设置的省份
        /// </summary>
        /// <param name="tempId"></param>
        /// <param name="Address"></param>
        /// <returns></returns>
        private bool CheckProvinces(int tempId, string Address)
        {
            var provinces = DefaultProvincePresenter.getProvincesById(tempId);
            // A template with no province restriction configured lets every address pass.
            if (string.IsNullOrEmpty(provinces))
                return true;
            // Matching is plain substring search: with provinces "A;B", an address containing "B"
            // anywhere passes. A trailing ';' leaves an empty segment, which IndexOf finds at
            // position 0, so any address then passes.
            var provinceArr = provinces.Split(';');
            foreach (var arr in provinceArr)
            {
                if (Address.IndexOf(arr) >= 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 检查是否有标记
        /// </summary>
        /// <param name="remark"></param>
        /// <returns></returns>
        private IList<string> CheckRemark(string remark)
        {
            IList<string> tmplist = new List<string>();
            var list = ToolServer.BaseData.GetShipCompanyList();
            foreach (var shipCompany in list)
            {
                // Only the first two characters of each company name are searched for, and a name
                // of two or fewer characters is used whole; for example "ABCD" is searched as
                // "AB".
                var companyName = "";
                if (shipCompany.Name.Length > 2)
                    companyName = shipCompany.Name.Substring(0, 2);
                else companyName = shipCompany.Name;
                if (remark.IndexOf(companyName) >= 0)
                {
                    // The company Id is converted via ConvertShipCompanyBySysId with argument 1,
                    // and companies with no result are skipped. Several companies that share a
                    // prefix can each add an entry, so the list may hold more than one value.
                    var sys =
                        ToolServer.BaseData.ConvertShipCompanyBySysId(shipCompany.Id, 1);
                    if (sys != null)
                    {
                        tmplist.Add(sys.Value);
                    }
                }
            }
            return tmplist;
        }

        #endregion
    }

    /// <summary>
    /// 发货地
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

    /// <summary>
    /// 收货人信息
    /// </summary>
    public class ReceiverDetail
    {
        /// <summary>
        /// These field names differ from DeliveryDetail (City versus DeliveryCity), so copying
        /// between the two classes has to map each property by hand.
        /// </summary>
        public string OrderReceiverstreetaddress { get; set; }
        public string OrderReceivername { get; set; }
        public string City { get; set; }
        public string Province { get; set; }
        public string Area { get; set; }
        public string ConsigneePhone { get; set; }
    }
}
