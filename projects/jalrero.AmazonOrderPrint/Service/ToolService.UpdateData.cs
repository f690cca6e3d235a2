// The rest of the Amazon order tool's ToolService (partial, its part holds the other half): UpdateData, which UpdateBaseData calls and no part of this
// tool holds; copied from the Taobao order tool's ToolService (projects/jalrero.OrderPrint/Service/ToolService.cs) as the order query tool's copy is.
using System;
using System.Collections.Generic;
using System.Reflection;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Tool;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ToolBox.Common;

namespace jalrero.AmazonOrderPrint.Service
{
    public partial class ToolService
    {
        /// <summary>
        /// 更新某个表的方法
        /// </summary>
        private void UpdateData<T1, T2, T3, T4>(string tableName)
            where T1 : Renrafen.ApiClient.Request.BaseGetUpdateRequest<T2>
            where T2 : Renrafen.ApiClient.Response.BaseGetResponse<T3>
            where T3 : Renrafen.ApiClient.BaseDTO
            where T4 : BaseEntity
        {
            //创建获取更新数据的请求
            T1 request = (T1)Activator.CreateInstance(typeof(T1), "");

            request.DomainName = _dao.GetLoginDomainName();
            request.IsGZip = true;
            request.Sequence = CurrentLoginUser.Sequence;
            // Only rows changed since this table's last saved update time are asked for, so the
            // refresh is incremental.
            request.StartTime = _dao.GetLastUpdateTime(tableName);

            //调用获取更新数据的接口
            T2 response = request.GetResponse();
            if (response.IsError)
            {
                Log.WriteLog("更新" + tableName + "数据时出现异常" + response.ErrorMessage);
                return;
            }

            // With no changed rows, only the time mark is moved forward, so the next refresh
            // starts from the server's LastUpdateTime.
            if (response.NodeList == null || response.NodeList.Count <= 0)
            {
                _dao.UpdateLastUpdateTime(tableName, DataConvert.ToDateTime(response.LastUpdateTime));
                return;
            }

            int length = 0;
            //接口返回对象的字段
            PropertyInfo[] sourcePropertys = typeof(T3).GetProperties();

            Dictionary<string, PropertyInfo> desDic = GetPropertyInfoDic(typeof(T4));

            T4 entity = null;
            length = response.NodeList.Count;
            for (int i = 0; i < length; i++)
            {
                // Each node becomes a new entity and is upserted one at a time, with no
                // transaction across the batch.
                entity = Activator.CreateInstance<T4>();
                CopyProperties(response.NodeList[i], sourcePropertys, entity, desDic);
                _dao.InsertOrUpdateEntity(entity);
            }

             string delstate = string.Empty;
             // The first property named "del" or "isdelete" (case ignored) is used as the delete
             // flag. If there is none, an empty name is passed on.
             foreach (KeyValuePair<string, System.Reflection.PropertyInfo> k in desDic)
             {
                 if (k.Key.ToLower() == "del" || k.Key.ToLower() == "isdelete")
                 {
                     delstate = k.Key;
                     break;
                 }
             }

            //删除DEL="1"的记录
            _dao.DeleteDataWhichHasDel<T4>(delstate);


            //结束的时间保存下来
            _dao.UpdateLastUpdateTime(tableName, DataConvert.ToDateTime(response.LastUpdateTime));
        }
    }
}
