// The half of OrdersPrintPresenter (part 245) that no part holds: CancelMailNo, which the order list's 回收网点运单号 calls; this tool's copy
// of the PDD tool's written half (after the Kuaishou tool's, part 222), with this tool's system id 49 (SysEnum.MT) as its other halves send it.
using System.Collections.Generic;
using jalrero.MTOrderPrint.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.MTOrderPrint.Presenter
{
    public partial class OrdersPrintPresenter
    {
        /// <summary>
        /// 取消邮寄单号
        /// </summary>
        public string CancelMailNo(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList)
        {
            IList<Bill_order> tempList = new List<Bill_order>();
            foreach (Bill_order bill_order in _billOrderList)
            {
                bool falgIsAdd = true;
                foreach (Bill_order bill_order1 in tempList)
                {
                    if (bill_order1.Logisticsno == bill_order.Logisticsno)
                    {
                        falgIsAdd = false;
                        break;
                    }
                }
                if (falgIsAdd)
                {
                    tempList.Add(bill_order);
                }
            }

            string strCancelResult = string.Empty;
            IList<Bill_order> TempORDER = new List<Bill_order>();
            foreach (Bill_order bill_order in tempList)
            {
                string strLogisticNo = bill_order.Logisticsno;
                string strLogisticCompany = bill_order.Logisticscompany;
                string strError = string.Empty;
                Bill_orders bills_order = GetConvertOrder(bill_order);
                if (KdnWaybillCodeGetPresenter.KdWaybillCancel(bills_order, 49, ref strError))
                {
                    IList<Bill_order> TempORDER2 = new List<Bill_order>();
                    foreach (Bill_order order in _billOrderList)
                    {
                        if (order.Logisticsno == strLogisticNo)
                        {
                            order.Logisticsno = "";
                            order.Logisticscompany = "";
                            order.IsPackage = 0;
                            order.Deliveryprintno = "";
                            TempORDER2.Add(order);
                            TempORDER.Add(order);
                        }
                    }
                    this.ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNoByCancel(TempORDER2);
                    SaveWaybillCountRecord(bill_order.Ordercode, strLogisticNo, bill_order.Logisticscompanyid, strLogisticCompany,
                                           49, "快递鸟接口", 2);
                }
                else
                {
                    strCancelResult += strError + ";";
                }
            }
            updatedOrderList = TempORDER;
            return strCancelResult;
        }
    }
}
