/*
 * Declares database maintenance: schema repair and version upgrades for the main database and for
 * a tool database, plus a data upgrade, a database check and order-table upgrade helpers.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.IService
{
    interface IUpdateDbService : IServiceBase
    {
        void RepaireDbSchema();

        /// <summary>
        /// Tool variants receive the target connection string and its SQL XML as arguments, while
        /// the main variants take neither.
        /// </summary>
        void RepaireToolDbSchema(string toolConnString, string toolSqlXml);

        /// <summary>
        /// 升级数据库
        /// </summary>
        /// <param name="curVersion">当前版本</param>
        /// <param name="lastVersion">升级到的版本</param>
        /// <returns>是否重启升级工具</returns>
        bool UpdateDb(string curVersion, string lastVersion);

        bool UpdateToolDb(string toolConnString, string toolSqlXml, string curVersion, string lastVersion);

        /// <summary>
        /// 升级数据
        /// </summary>
        /// <param name="curVersion"></param>
        /// <param name="lastVersion"></param>
        void UpdateData(string curVersion, string lastVersion);

        /// <summary>
        /// Because filePath is an out parameter, every implementation must assign it on every
        /// return path.
        /// </summary>
        bool CheckDbIsOk(string toolCode, bool isMain, out string filePath);

        #region 升级订单数据表
        /// <summary>
        /// 升级订单表添加SysId字段，CALLERINFO字段,RefundStatus字段
        /// </summary>
        /// <returns></returns>
        bool StickUpOrderDbIndex(string toolCode, int sysId);

        string GetSysidToCompactDB(int Sysid);
        #endregion
    }
}
