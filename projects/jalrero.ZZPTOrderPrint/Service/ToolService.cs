// ToolService: the service that ToolPresenter (part 162) calls when the tool starts (no part of this tool holds it), after the Weidian tool's
// ToolService (part 138), whose members are the same: the express-slip templates are brought up to date from the vendor's server in the
// background (as the Mengtui tool's copy does it), and the database upgrades are the tool's ToolDao's.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.ZZPTOrderPrint.IDao;
using Renrafen.ApiClient;
using Renrafen.ApiClient.Request.Ship;
using Renrafen.ApiClient.Response.Ship;
using Renrafen.ToolBox.Common;

namespace jalrero.ZZPTOrderPrint.Service
{
    public class ToolService : jalrero.ZZPTOrderPrint.IService.IToolService, IServiceBase
    {
        private IToolDao _dao;

        public ToolService(IToolDao dao)
        {
            this._dao = dao;
        }

        /// <summary>
        /// The sync runs on a background thread so it never blocks startup or keeps the process
        /// alive at exit.
        /// </summary>
        public void StartUpdateBaseData()
        {
            Thread threadUpdateBaseData = new Thread(new ThreadStart(UpdateBaseData));
            threadUpdateBaseData.IsBackground = true;
            threadUpdateBaseData.Start();
        }



        /// <summary>
        /// Templates sync before labels, and names are refreshed between them; errors are logged,
        /// not rethrown.
        /// </summary>
        private void UpdateBaseData()
        {
            try
            {
                // Short delay before the first request once the thread starts.
                Thread.Sleep(200);
                UpdateData<ShipTemplateGetUpdateRequest, GetSysShipTemplateListResponse, SysShipTemplateDTO, Sys_shipTemplate>("sys_shipTemplate");
                _dao.UpdateShipTemplateName();//加载基础数据时,更新系统快递单模版的模版名称

                UpdateData<ShipTemplateLableGetUpdateRequest, GetSysShipTemplateLableListResponse, SysShipTemplateLableDTO, Sys_shipTemplateLable>("sys_shipTemplateLable");
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("更新快递单模版信息时出现异常", ex);
            }
            finally
            {
                Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// Fetches rows of T4's table changed since the stored last-update time, copies each DTO
        /// onto a new T4 by property name, upserts it, removes flagged rows, then moves the stored
        /// time forward.
        /// </summary>
        private void UpdateData<T1, T2, T3, T4>(string tableName) where T1 : Renrafen.ApiClient.Request.BaseGetUpdateRequest<T2> where T2 : Renrafen.ApiClient.Response.BaseGetResponse<T3> where T3 : BaseDTO where T4 : Renrafen.CommonUtil.BaseEntity
        {
            // T1 must have a constructor taking a single string.
            T1 request = (T1)Activator.CreateInstance(typeof(T1), "");
            request.DomainName = _dao.GetLoginDomainName();
            request.IsGZip = true;
            request.Sequence = CurrentLoginUser.Sequence;
            request.StartTime = _dao.GetLastUpdateTime(tableName);
            T2 response = request.GetResponse();
            // On error the stored time is left as it was, so the next run asks for the same range
            // again.
            if (response.IsError)
            {
                Renrafen.CommonUtil.Log.WriteLog("更新" + tableName + "数据时出现异常" + response.ErrorMessage);
                return;
            }
            if (response.NodeList != null && response.NodeList.Count > 0)
            {
                PropertyInfo[] sourcePropertys = typeof(T3).GetProperties();
                Dictionary<string, PropertyInfo> desProDic = GetPropertyInfoDic(typeof(T4));
                T4 entity = default(T4);
                int count = response.NodeList.Count;
                for (int i = 0; i < count; i++)
                {
                    entity = (T4)Activator.CreateInstance(typeof(T4));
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
                _dao.UpdateLastUpdateTime(tableName, Renrafen.CommonUtil.DataConvert.ToDateTime(response.LastUpdateTime));
            }
            else
            {
                // The stored time moves forward even when nothing changed.
                _dao.UpdateLastUpdateTime(tableName, Renrafen.CommonUtil.DataConvert.ToDateTime(response.LastUpdateTime));
            }
        }

        /// <summary>
        /// Maps lower-cased property names to properties so matching ignores case; for names that
        /// differ only in case, the last one wins.
        /// </summary>
        private Dictionary<string, PropertyInfo> GetPropertyInfoDic(Type type)
        {
            Dictionary<string, PropertyInfo> desProDic = new Dictionary<string, PropertyInfo>();
            if (type != null)
            {
                PropertyInfo[] desPropertys = type.GetProperties();
                if (desPropertys != null)
                {
                    for (int i = 0; i < desPropertys.Length; i++)
                    {
                        desProDic[desPropertys[i].Name.ToLower()] = desPropertys[i];
                    }
                }
            }
            return desProDic;
        }

        /// <summary>
        /// Copies every source property that has a same-named destination property, ignoring case;
        /// does nothing if any argument is null.
        /// </summary>
        private void CopyProperties(object source, PropertyInfo[] sourcePropertys, object des, Dictionary<string, PropertyInfo> desProDic)
        {
            if (source == null || des == null || sourcePropertys == null || desProDic == null)
            {
                return;
            }
            object top = null;
            object value = null;
            string pName = null;
            for (int i = 0; i < sourcePropertys.Length; i++)
            {
                pName = sourcePropertys[i].Name.ToLower();
                if (desProDic.ContainsKey(pName))
                {
                    top = sourcePropertys[i].GetValue(source, null);
                    try
                    {
                        // A value that cannot be converted is logged and set to null, which throws
                        // for non-nullable value types.
                        value = Convert.ChangeType(top, Nullable.GetUnderlyingType(desProDic[pName].PropertyType) ?? desProDic[pName].PropertyType);
                    }
                    catch (Exception ex)
                    {
                        value = null;
                        Renrafen.CommonUtil.Log.WriteLog("转换数据失败，" + ex.Message);
                    }
                    desProDic[pName].SetValue(des, value, null);
                }
            }
        }

        public void updateBaseDate10017()
        {
            _dao.updateBaseDate10017();
        }

        public void updateBaseDate10009()
        {
            _dao.updateBaseDate10009();
        }

        public void updateBaseDate10010()
        {
            _dao.updateBaseDate10010();
        }

        public void UpdateSqlofOrder()
        {
            _dao.UpdateSqlofOrder();
        }

        public void UpdateSqlofLogisticsNoCount()
        {
            _dao.UpdateSqlofLogisticsNoCount();
        }
    }
}
