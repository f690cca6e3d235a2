/*
 * Declares the export presenter contract: properties hold the ids, system id, column names and
 * query entity for an export, and methods return export rows as a DataTable and a total count.
 */
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Data;
using Jalrero.OrderCommon.PrintInfo.Common.Entity;

namespace Jalrero.OrderCommon.PrintInfo.IPresenter
{
    public interface IExportLogPresenter : IPresenterBase
    {
        void Start(string ExportSource);

        /// <summary>
        /// 导出表的ID列表
        /// </summary>
        IList<int> ExportLogIdList { get; set; }

        int sysId { get; set; }
        IList<string> ColNameList { get; set; }
        PrintInfoEntity printInfoEntity { get; set; }
        /// <summary>
        /// Unlike the service overload, takes no system id or columns; those come from the
        /// properties above.
        /// </summary>
        DataTable GetExportLogTable(string ExportSource, int Index);

        int GetExportLogTotal();
    }
}
