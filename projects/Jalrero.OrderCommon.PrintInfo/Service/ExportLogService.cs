// Written from its register (ServiceRegister) and interface (IExportLogService): the export of the print records, through IExportLogDao.
using System.Collections.Generic;
using System.Data;
using Jalrero.OrderCommon.PrintInfo.Common.Entity;
using Jalrero.OrderCommon.PrintInfo.IDao;
using Jalrero.OrderCommon.PrintInfo.IService;

namespace Jalrero.OrderCommon.PrintInfo.Service
{
    /// <summary>
    /// 导出打印记录的业务层
    /// </summary>
    public class ExportLogService : IExportLogService
    {
        private IExportLogDao _dao;

        public string ToolCode { get; set; }

        public ExportLogService(IExportLogDao dao)
        {
            this._dao = dao;
        }

        public DataTable GetExportLogTable(int sysId, IList<int> orderIdList, IList<string> ColNameList)
        {
            return _dao.GetExportLogTable(sysId, orderIdList, ColNameList);
        }

        public DataTable GetExportLogTable(int sysId, PrintInfoEntity printInfoEntity, int Index, IList<string> ColNameList)
        {
            return _dao.GetExportLogTable(sysId, printInfoEntity, Index, ColNameList);
        }

        public int GetExportLogTotal(int sysId, PrintInfoEntity printInfoEntity)
        {
            return _dao.GetExportLogTotal(sysId, printInfoEntity);
        }
    }
}
