/*
 * Forwards the saving and reading of the product information printed on electronic waybills and on
 * CN prints, plus the lookup and saving of ship templates, to one data-access object. Every method
 * is a single pass-through call with no validation, so results and errors on null or unknown ids
 * come straight from that object.
 */
using Jalrero.OrderCommon.LogisticsTmp.IDao;
using Jalrero.OrderCommon.LogisticsTmp.Dao;
using Jalrero.OrderCommon.LogisticsTmp.IService;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.ToolBox.Common;

namespace Jalrero.OrderCommon.LogisticsTmp.Service
{
    public class DzmdSetPrintContentService : IDzmdSetPrintContentService, IServiceBase
    {
        /// <summary>
        /// Created here rather than injected, so each service instance owns its own
        /// DzmdSetPrintContentDao and cannot be given another implementation through its
        /// constructor.
        /// </summary>
        IDzmdSetPrintContentDao _dao = new DzmdSetPrintContentDao();

        /// <summary>
        /// 保存电子面单打印商品信息
        /// </summary>
        /// <param name="sysShipTemplateId"></param>
        /// <param name="PrdInfos"></param>
        public void SaveDzmdPrdInfo(int sysShipTemplateId, string PrdInfos)
        {
            _dao.SaveDzmdPrdInfo(sysShipTemplateId,PrdInfos);
        }

        /// <summary>
        /// 查询电子面单打印商品信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string SelectDzmdPrdInfo(string id)
        {
            return _dao.SelectDzmdPrdInfo(id);
        }

        /// <summary>
        /// 保存菜鸟打印商品信息
        /// </summary>
        /// <param name="sysShipTemplateId"></param>
        /// <param name="PrdInfos"></param>
        /// <param name="OldPrdInfos"></param>
        public void SaveCNPrintPrdInfo(int sysShipTemplateId,string PrdInfos,string OldPrdInfos)
        {
            _dao.SaveCNPrintPrdInfo(sysShipTemplateId, PrdInfos,OldPrdInfos);
        }

        /// <summary>
        /// 查询菜鸟打印商品信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string SelectCNPrintPrdInfo(string id)
        {
            return _dao.SelectCNPrintPrdInfo(id);
        }
        /// <summary>
        /// 根据Id获取打印模板信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Sys_shipTemplate GetShipTemplateById(int id)
        {
            return _dao.GetShipTemplateById(id);
        }
        
        /// <summary>
        /// 保存打印模板和标答信息
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public string SaveShipTemplateAndLables(ShipTemplateEntity entity)
        {
            return _dao.SaveShipTemplateAndLables(entity);
        }
    }
}
