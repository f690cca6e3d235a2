// ToolService (rest): the base-data update that StartUpdateBaseData's thread runs (UpdateData), which part 182's half calls and no Suning part holds;
// this tool's copy of the KS tool's (part 109), over this tool's IToolDao.
using System;
using System.Collections.Generic;
using System.Reflection;
using Renrafen.ApiClient.Request;
using Renrafen.ToolBox.Common;

namespace jalrero.SnOrderPrint.Service
{
    public partial class ToolService
    {
        /// <summary>
        /// Incrementally pulls rows of tableName changed since the stored last-update time and
        /// upserts them as T4. The timestamp only advances when the request succeeds.
        /// </summary>
        private void UpdateData<T1, T2, T3, T4>(string tableName)
            where T1 : BaseGetUpdateRequest<T2>
            where T2 : Renrafen.ApiClient.Response.BaseGetResponse<T3>
            where T3 : Renrafen.ApiClient.BaseDTO
            where T4 : Renrafen.CommonUtil.BaseEntity
        {
            // T1 must have a public constructor taking a single string, or CreateInstance throws.
            T1 request = (T1)Activator.CreateInstance(typeof(T1), "");
            request.DomainName = this._dao.GetLoginDomainName();
            request.IsGZip = true;
            request.Sequence = CurrentLoginUser.Sequence;
            request.StartTime = _dao.GetLastUpdateTime(tableName);
            T2 result = request.GetResponse();
            if (result.IsError)
            {
                Renrafen.CommonUtil.Log.WriteLog("更新" + tableName + "数据时出现异常" + result.ErrorMessage);
                return;
            }
            // An empty change set still advances the timestamp to the server's LastUpdateTime, so
            // the next pull starts from there.
            if (result.NodeList == null || result.NodeList.Count <= 0)
            {
                _dao.UpdateLastUpdateTime(tableName, Renrafen.CommonUtil.DataConvert.ToDateTime(result.LastUpdateTime));
                return;
            }
            PropertyInfo[] results = typeof(T3).GetProperties();
            Dictionary<string, PropertyInfo> destProvinceDic = GetPropertyInfoDic(typeof(T4));
            T4 t;
            int counts = result.NodeList.Count;
            for (int i = 0; i < counts; i++)
            {
                t = Activator.CreateInstance<T4>();
                T3 tmp = result.NodeList[i];
                // Properties are matched by lower-cased name; source properties with no match in
                // T4 are ignored.
                CopyProperties(result.NodeList[i], results, t, destProvinceDic);
                this._dao.InsertOrUpdateEntity<T4>(t);
            }
            // 判断是否含有删除字段
            string haveDelPropName = string.Empty;
            foreach (var v in destProvinceDic)
            {
                if (v.Key.ToLower() == "del" || v.Key.ToLower() == "isdelete")
                {
                    haveDelPropName = v.Key;
                    break;
                }
            }
            // Runs after all upserts, so rows flagged deleted in this batch are removed in the
            // same pass.
            _dao.DeleteDataWhichHasDel<T4>(haveDelPropName);
            _dao.UpdateLastUpdateTime(tableName, Renrafen.CommonUtil.DataConvert.ToDateTime(result.LastUpdateTime));
        }
    }
}
