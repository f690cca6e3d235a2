/*
 * Sends error text to a remote error-log service and reads tool records from the local database.
 * UploadErrInfo posts the error with the current time and the logged-in user's Sequence. It writes
 * any failure to the local log and does not throw it. GetAllClientTool finds published,
 * non-deleted tools under the configured main sort in two steps: a join query collects their ids,
 * and an entity query then loads the full rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ApiClient.Request.ErrorInfo;
using Renrafen.ApiClient.Response.ErrorInfo;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Dao
{
    class ExceptionDao : BaseDao, IExceptionDao
    {
        public void UploadErrInfo(string error)
        {
            // The request is sent to the domain configured under the Login key.
            string userServiceDomain = AppConfig.GetConfig("AppConfig", "Domain", "Login");
            AddUserErrorLogRequest request = new AddUserErrorLogRequest(userServiceDomain);
            request.ErrorInfo = error;
            request.ErrorTime = DateTime.Now;
            request.Sequence = Common.CurrentLoginUser.Sequence;


            // A null response means the reply could not be read, and IsError means the server
            // rejected the upload. Both cases are only logged, and success produces no log entry.
            AddUserErrorLogResponse response = request.GetResponse();
            if (response == null)
            {
                Log.WriteLog("上传错误信息时出现异常，不能解释返回内容，有可能是链接不到服务器造成的");
            }
            else if (response.IsError)
            {
                Log.WriteLog("上传错误信息时出现异常，" + response.ErrorMessage + "(" + response.ErrorCode.ToString() + ")");
            }
        }

        /// <summary>
        /// 获取最近使用的工具
        /// </summary>
        /// <returns></returns>
        public Tool_latestUse GetLatestUseTool()
        {
            return this.Session.GetFristEntityByWhere<Tool_latestUse>("1=1  order by latestUseTime desc", null);
        }

        /// <summary>
        /// 获取客户端的所有工具
        /// </summary>
        /// <returns></returns>
        public IList<Tool_productsInfo> GetAllClientTool()
        {
            string mainSort = AppConfig.GetConfig("AppConfig", "Basic", "MainSort");
            // The joins keep a product only when it belongs to a non-deleted sort whose parentCode
            // is the MainSort setting. DISTINCT removes duplicates for a product listed under
            // several sorts.
            string sql = @"SELECT DISTINCT 
                            p.id
                        FROM tool_productsInfo AS p 
                        INNER JOIN tool_productSort AS ps ON p.code = ps.productCode 
                        INNER JOIN tool_sort AS s ON ps.sortCode = s.code AND s.del = 0 AND s.parentCode = {0}
                        WHERE  (p.types = 0) and (p.del = 0) AND (p.isPub = 1)";

            object[] objs = new object[] { mainSort };
            // Page 1 with a page size of 1000000 effectively fetches every matching id in one
            // call.
            DataTable dt = this.Session.GetDataTable(sql, objs, 1, 1000000);

            IList<Tool_productsInfo> products = Tool_productsInfo.TransDataTableToEntityList(dt);
            if (products.Count <= 0) return products;

            // Joins the ids into one string, each wrapped in single quotes, for the IN clause
            // below. An empty result falls back to an empty list.
            string ids = Tool_productsInfo.ConnectValuesWithChar(products, "id", WrapCharType.单引号, true);
            if (string.IsNullOrEmpty(ids))
            {
                return new List<Tool_productsInfo>();
            }

            // The second query loads full Tool_productsInfo rows, because the first query returned
            // only ids.
            string where = "id in(" + ids + ")";
            return this.Session.GetEntityListByWhere<Tool_productsInfo>(where, null);
        }
    }
}
