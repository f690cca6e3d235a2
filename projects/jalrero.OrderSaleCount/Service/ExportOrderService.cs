/*
 * Passes export-field configuration and export-table requests straight to the export DAO, adding
 * no checks, caching or error handling. Field lists and the export DataTable come back exactly as
 * the DAO returns them.
 */
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IDao;
using jalrero.OrderSaleCount.IService;
using System.Collections.Generic;
using System.Data;

namespace jalrero.OrderSaleCount.Service
{
    /// <summary>
    /// µ¼³ö¶©µ¥Ä£¿éµÄ·þÎñ²ã
    /// </summary>
    public class ExportOrderService : CommonBaseService, IExportOrderService
    {

        private IExportOrderDao _dao;

        /// <summary>
        /// µ¼³ö¶©µ¥Ä£¿éµÄ·þÎñ²ãµÄ¹¹Ôìº¯Êý
        /// </summary>
        /// <param name="dao">·ÃÎÊ²ã</param>
        public ExportOrderService(IExportOrderDao dao)
        {
            this._dao = dao;
        }

        /// <summary>
        /// ToolCode is stored for callers and is not read by any method in this class.
        /// </summary>
        public string ToolCode { get; set; }

        public IList<Bill_exportField> GetAllExportField()
        {
            _dao.GetAllExportField();
            return _dao.GetAllExportField();
        }

        /// <param name="hiddenFieldList">×óEXPORTFIELD</param>
        /// <param name="choosedFieldList">ÓÒEXPORTFIELD</param>
        public void SaveExportField(IList<Bill_exportField> hiddenFieldList, System.Collections.Generic.IList<Bill_exportField> choosedFieldList)
        {
            // Both field lists are handed over together in a single DAO call.
            _dao.SaveExportField(hiddenFieldList,choosedFieldList);
        }

       


        /// <summary>
        /// »ñÈ¡µ¼³öÊý¾Ý±í
        /// </summary>
        public DataTable GetExportOrderTable(int searchType, object data)
        {
            // Both arguments are forwarded untouched. How searchType selects the rows and what
            // data must contain is decided by the DAO.
            return _dao.GetExportOrderTable(searchType,data);
        }
    }
}
