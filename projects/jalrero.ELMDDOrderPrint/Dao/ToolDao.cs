// ToolDao: the indexes of the tool's orders that OrderListService asks for (by print batch and page, by waybill number); no part of this tool
// holds it, written after the Pinduoduo tool's (part 124) for this tool's SQLite database.
using System;
using jalrero.ELMDDOrderPrint.IDao;
using Renrafen.CommonUtil;

namespace jalrero.ELMDDOrderPrint.Dao
{
    public class ToolDao : CommonBaseDao, IToolDao
    {
        public void InsertPrintIndexForBillOrder()
        {
            CreateIndex("printBatchTime", "printBatchTime");
            CreateIndex("printPageIndex", "printPageIndex");
        }

        public void InsertLogisticsIndexForBillOrder()
        {
            CreateIndex("logisticsNo", "logisticsNo");
        }

        /// <summary>
        /// 建 bill_order 的索引（已有的不建），失败只记日志
        /// </summary>
        private void CreateIndex(string indexName, string column)
        {
            try
            {
                Session.ExecuteNonQuery("CREATE INDEX IF NOT EXISTS " + indexName + " ON bill_order(" + column + ")");
            }
            catch (Exception ex)
            {
                Log.WriteLog("创建索引" + indexName + "失败，原因：" + ex.Message);
            }
        }
    }
}
