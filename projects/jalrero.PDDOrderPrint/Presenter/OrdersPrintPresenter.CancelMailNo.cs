// The half of OrdersPrintPresenter (part 202) that no part holds: CancelMailNo, which the order list's 取消邮寄单号 calls; written after
// the Kuaishou tool's (part 222, OrdersPrintPresenter.CancelMailNo.cs): each waybill number once, cancelled through the kdniao e-waybill presenter,
// then cleared from every order that carries it and recorded as cancelled.
using System.Collections.Generic;
using jalrero.PDDOrderPrint.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.PDDOrderPrint.Presenter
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
                if (KdnWaybillCodeGetPresenter.KdWaybillCancel(bills_order, (int)sys.Pdd, ref strError))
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
                                           (int)sys.Pdd, "快递鸟接口", (int)E_OperationType.Cancel);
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
