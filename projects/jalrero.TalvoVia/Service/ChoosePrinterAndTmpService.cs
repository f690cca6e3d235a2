/*
 * Passes requests for Sys_invoiceTmp records and Bill_order updates straight through to the
 * injected DAO, adding no logic of its own.
 */
using jalrero.TalvoVia.DbEntity;
using jalrero.TalvoVia.IDao;
using jalrero.TalvoVia.IService;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace jalrero.TalvoVia.Service {
    /// <summary>
    /// *** 功能描述： ChoosePrinterAndTmp Service
    /// </summary>
    public class ChoosePrinterAndTmpService : IChoosePrinterAndTmpService, IServiceBase {
        private readonly IChoosePrinterAndTmpDao _choosePrinterAndTmpDao;

        /// <summary>
        /// The constructor receives the DAO, so whoever builds this service chooses the
        /// implementation that every call reaches.
        /// </summary>
        public ChoosePrinterAndTmpService(IChoosePrinterAndTmpDao choosePrinterAndTmpDao) {
            _choosePrinterAndTmpDao = choosePrinterAndTmpDao;
        }

        public IList<Sys_invoiceTmp> GetAllSysInvoiceTmp() {
            return _choosePrinterAndTmpDao.GetAllSysInvoiceTmp();
        }

        /// <summary>
        /// The list reaches the DAO exactly as given, even if empty or null.
        /// </summary>
        public void UpdateOrders(IList<Bill_order> billOrders) {
            _choosePrinterAndTmpDao.UpdateOrders(billOrders);
        }
    }
}
