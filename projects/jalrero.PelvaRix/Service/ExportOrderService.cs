/*
 * Passes export requests straight to IExportOrderDao: reading and saving the chosen export fields,
 * and building the export DataTable from order ids or from order objects. No logic of its own sits
 * between caller and DAO.
 */
using System.Collections.Generic;
using jalrero.PelvaRix.Common;
using jalrero.PelvaRix.IDao;
using jalrero.PelvaRix.IService;
using System.Data;
using jalrero.PelvaRix.DbEntity;
using Renrafen.Common;

namespace jalrero.PelvaRix.Service
{
   public class ExportOrderService :CommonBaseService, IExportOrderService
    {
       /// <summary>
       /// Not read anywhere in this class.
       /// </summary>
       public string ToolCode { get; set; }

       //持有接口 
       private IExportOrderDao _dao;

       // 初始化持有接口的参数
       public ExportOrderService(IExportOrderDao dao)
       {
           this._dao = dao;
       }
        #region IExportOrderService 成员

       /// <summary>
       /// 获取导出字段list
       /// </summary>
       /// <returns></returns>
       public IList<Bill_exportField> GetAllExportField()
       {
           _dao.GetAllExportField();
           return _dao.GetAllExportField();
       }
       /// <summary>
       /// 保存导出字段
       /// </summary>
       /// <param name="hiddenFieldList"></param>
       /// <param name="choosedFieldList"></param>
       public void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList)
       {
           // The hidden and chosen field lists go to the DAO together in one call.
           _dao.SaveExportField(hiddenFieldList, choosedFieldList);
       } 
        #endregion
       /// <summary>
       /// 根据订单id获取table
       /// </summary>
       /// <param name="orderIdList"></param>
       /// <returns></returns>
       public DataTable GetExportOrderTable(IList<int> orderIdList)
       {
            return _dao.GetExportOrderTable(orderIdList);
       }
       /// <summary>
       /// 根据订单列表获取table
       /// </summary>
       /// <param name="listOrder"></param>
       /// <returns></returns>
       public System.Data.DataTable GetExportOrderTable(IList<Bill_order> listOrder)
       {
           return _dao.GetExportOrderTable(listOrder);
       }
    }
}
