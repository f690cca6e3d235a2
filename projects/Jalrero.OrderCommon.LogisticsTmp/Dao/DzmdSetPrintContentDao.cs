using Jalrero.OrderCommon.Common.Dao;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.LogisticsTmp.IDao;
using Renrafen.ToolBox.Common;

namespace Jalrero.OrderCommon.LogisticsTmp.Dao
{
    /// <summary>
    /// 快递单模板的打印商品信息（PrdInfo）和菜鸟打印商品信息（CNPrintPrdInfo，及修改前的OldCNPrintPrdInfo）
    /// </summary>
    public class DzmdSetPrintContentDao : CommonBaseDao, IDzmdSetPrintContentDao, IDaoBase
    {
        public void SaveDzmdPrdInfo(int sysShipTemplateId, string PrdInfos)
        {
            Session.ExecuteNonQuery("update sys_shipTemplate set PrdInfo={0} where id={1}", PrdInfos, sysShipTemplateId);
        }

        public string SelectDzmdPrdInfo(string id)
        {
            return Session.ExecuteScalarToString("select PrdInfo from sys_shipTemplate where id={0}", id);
        }

        public void SaveCNPrintPrdInfo(int sysShipTemplateId, string PrdInfos, string OldPrdInfos)
        {
            Session.ExecuteNonQuery("update sys_shipTemplate set CNPrintPrdInfo={0},OldCNPrintPrdInfo={1} where id={2}", PrdInfos, OldPrdInfos, sysShipTemplateId);
        }

        public string SelectCNPrintPrdInfo(string id)
        {
            return Session.ExecuteScalarToString("select CNPrintPrdInfo from sys_shipTemplate where id={0}", id);
        }

        public Sys_shipTemplate GetShipTemplateById(int id)
        {
            return new ShipTemplateDao().GetShipTemplateById(id);
        }

        public string SaveShipTemplateAndLables(ShipTemplateEntity entity)
        {
            return new ShipTemplateDao().SaveShipTemplateAndLables(entity);
        }
    }
}
