/*
 * Passes export-field settings and export tables straight through to the IExportOrderDao given in
 * the constructor, adding no logic of its own. Orders can be exported either by a list of ids,
 * with the isExportOrder flag passed to the DAO, or from Bill_order objects already loaded.
 */
using System.Collections.Generic;
using System.Data;
using jalrero.ELMDDOrderPrint.IService;
using jalrero.ELMDDOrderPrint.IDao;
using jalrero.ELMDDOrderPrint.DbEntity;
using Renrafen.CommonUtil;

namespace jalrero.ELMDDOrderPrint.Service
{
    public class ExportOrderService : CommonBaseService, IExportOrderService
    {
        private string toolCode;
        IExportOrderDao _dao = null;
        /// <summary>
        /// The DAO is only stored here; unlike the download service, it is not passed to
        /// RegisterDao.
        /// </summary>
        public ExportOrderService(IExportOrderDao dao)
        {
            this._dao = dao;
        }

        #region IExportOrderService 成员

       

        public string ToolCode
        {
            get
            {
                return toolCode;
            }
            set
            {
                toolCode = value;
            }
        }

        public IList<Bill_exportField> GetAllExportField()
        {
            _dao.GetAllExportField();
            return _dao.GetAllExportField();
        }
        

        public void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList)
        {
            _dao.SaveExportField(hiddenFieldList, choosedFieldList);
        }

        public DataTable GetExportOrderTable(IList<int> orderIdList, bool isExportOrder)
        {
            return _dao.GetExportOrderTable(orderIdList, isExportOrder);
        }

        #endregion

        #region IExportOrderService 成员


        public DataTable GetExportOrderTable(IList<Bill_order> listOrder)
        {
            return _dao.GetExportOrderTable(listOrder);
        }

        #endregion
    }
}
