// PrintSetService: the printer settings of this tool (bill_printSet), that OrderListPresenter reads before it prints; no part of this tool holds it, written after the Taobao tool's (part 136).
using System.Linq;
using jalrero.CaiGouDan.Common;
using jalrero.CaiGouDan.DbEntity;
using jalrero.CaiGouDan.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.CaiGouDan.Service
{
    public class PrintSetService : IPrintSetService, IServiceBase
    {
        /// <summary>
        /// 获取打印机设置（未设置时为 null）
        /// </summary>
        public Bill_printSet GetPrintSet()
        {
            return new Renrafen.DataUtil.Session(DbTypeEnum.SQLSERVER, CommonData.ConnString).GetEntityListByWhere<Bill_printSet>().FirstOrDefault();
        }

        /// <summary>
        /// 保存打印机设置（无此记录时新增）
        /// </summary>
        public void SavePrintSet(Bill_printSet entity)
        {
            new Renrafen.DataUtil.Session(DbTypeEnum.SQLSERVER, CommonData.ConnString).InsertOrUpdateByKey(entity);
        }
    }
}
