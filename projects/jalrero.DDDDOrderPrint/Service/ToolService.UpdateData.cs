// ToolService (the missing half): UpdateData, which UpdateBaseData calls to refresh the ship templates and their labels from the program's server,
// written after the Pinduoduo tool's ToolService (part 146) over this tool's ToolDao.
using System;
using System.Collections.Generic;
using System.Reflection;
using Renrafen.ToolBox.Common;
using Renrafen.ApiClient;
using Renrafen.ToolBox.Tool;

namespace jalrero.DDDDOrderPrint.Service
{
    public partial class ToolService
    {
        private void UpdateData<T1, T2, T3, T4>(string tableName) where T1 : Renrafen.ApiClient.Request.BaseGetUpdateRequest<T2> where T2 : Renrafen.ApiClient.Response.BaseGetResponse<T3> where T3 : BaseDTO where T4 : Renrafen.CommonUtil.BaseEntity
        {
            T1 request = (T1)Activator.CreateInstance(typeof(T1), "");
            request.DomainName = _dao.GetLoginDomainName();
            request.IsGZip = true;
            request.Sequence = CurrentLoginUser.Sequence;
            request.StartTime = _dao.GetLastUpdateTime(tableName);
            T2 response = request.GetResponse();
            if (response.IsError)
            {
                Renrafen.CommonUtil.Log.WriteLog("更新" + tableName + "数据时出现异常" + response.ErrorMessage);
                return;
            }
            if (response.NodeList != null && response.NodeList.Count > 0)
            {
                PropertyInfo[] sourcePropertys = typeof(T3).GetProperties();
                Dictionary<string, PropertyInfo> desProDic = GetPropertyInfoDic(typeof(T4));
                for (int i = 0; i < response.NodeList.Count; i++)
                {
                    T4 entity = (T4)Activator.CreateInstance(typeof(T4));
                    CopyProperties(response.NodeList[i], sourcePropertys, entity, desProDic);
                    _dao.InsertOrUpdateEntity<T4>(entity);
                }
                string strdel = string.Empty;
                foreach (var kv in desProDic)
                {
                    if (kv.Key.ToLower() == "del" || kv.Key.ToLower() == "isdelete")
                    {
                        strdel = kv.Key;
                        break;
                    }
                }
                _dao.DeleteDataWhichHasDel<T4>(strdel);
            }
            _dao.UpdateLastUpdateTime(tableName, Renrafen.CommonUtil.DataConvert.ToDateTime(response.LastUpdateTime));
        }
    }
}
