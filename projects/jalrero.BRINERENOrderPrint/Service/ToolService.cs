/*
 * Refreshes local base data from a remote API on a background thread, covering ship templates
 * first and then their labels. Each table is fetched incrementally from its stored last-update
 * time. UpdateData copies each returned DTO into a new entity by case-insensitive property name,
 * upserts it, deletes rows carrying the delete flag and stores the server's update time. The
 * remaining public members forward schema and data maintenance calls to the DAO.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.BRINERENOrderPrint.IService;
using jalrero.BRINERENOrderPrint.IDao;
using Renrafen.ApiClient.Response.Ship;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.CommonUtil;

using System.Reflection;
using System.Threading;
using Renrafen.ApiClient.Request.Ship;
using Renrafen.ToolBox.Common;

namespace jalrero.BRINERENOrderPrint.Service
{
    /// <summary>
    /// 更新基础数据服务
    /// </summary>
    public class ToolService : IToolService, IServiceBase
    {
        private IToolDao _dao;

        public ToolService(IToolDao dao)
        {
            this._dao = dao;
        }

        #region IToolService 成员

        /// <summary>
        /// 启动更新基础数据
        /// </summary>
        public void StartUpdateBaseData()
        {
            // A background thread does not keep the process alive if the application exits
            // mid-update.
            Thread thUpdate = new Thread(UpdateBaseData);
            thUpdate.IsBackground = true;
            thUpdate.Start();
        }

        public void InsertBaseData()
        {
            _dao.InsertBaseData();
        }


        #endregion

        #region 私有方法
        /// <summary>
        /// 更新基础数据
        /// </summary>
        private void UpdateBaseData()
        {
            try
            {
                Thread.Sleep(200);
                // Templates are synced before the name update and before labels; an exception in
                // any step skips the steps after it.
                UpdateData<ShipTemplateGetUpdateRequest, GetSysShipTemplateListResponse, SysShipTemplateDTO, Sys_shipTemplate>("sys_shipTemplate");
                _dao.UpdateShipTemplateName();
                UpdateData<ShipTemplateLableGetUpdateRequest, GetSysShipTemplateLableListResponse, SysShipTemplateLableDTO, Sys_shipTemplateLable>("sys_shipTemplateLable");                
            }
            catch (Exception ex)
            {
                Log.WriteLog("更新快递单模版信息时出现异常", ex);
            }
            finally
            {
                Thread.CurrentThread.Abort();
            }
        }
        /// <summary>
        /// 更新数据
        /// </summary>
        /// <typeparam name="T1">Request</typeparam>
        /// <typeparam name="T2">Response</typeparam>
        /// <typeparam name="T3">DTO</typeparam>
        /// <param name="tableName"></param>
        private void UpdateData<T1, T2, T3, T4>(string tableName)
            where T1 : Renrafen.ApiClient.Request.BaseGetUpdateRequest<T2>
            where T2 : Renrafen.ApiClient.Response.BaseGetResponse<T3>
            where T3 : Renrafen.ApiClient.BaseDTO
            where T4 : BaseEntity
        {
            // T1 is created through a constructor taking one string argument, passed an empty
            // string; a type without such a public constructor fails here.
            T1 request = (T1)Activator.CreateInstance(typeof(T1), "");
            request.DomainName = _dao.GetLoginDomainName();
            request.IsGZip = true;
            request.Sequence = CurrentLoginUser.Sequence;
            // The stored last-update time for this table makes the request incremental.
            request.StartTime = _dao.GetLastUpdateTime(tableName);
            T2 response = request.GetResponse();
            // On an error reply, the last-update time is left unchanged, so the next run asks for
            // the same range again.
            if (response.IsError)
            {
                Log.WriteLog(string.Concat("更新", tableName, "数据时出现异常", response.ErrorMessage));
            }
            else if (response.NodeList != null && response.NodeList.Count > 0)
            {
                PropertyInfo[] ProByDataSource = typeof(T3).GetProperties();
                // Destination properties are keyed by lowercase name, so DTO and entity names
                // match regardless of case.
                Dictionary<string, PropertyInfo> ProByDataDes = GetPropertyInfoDic(typeof(T4));
                T4 t4 = null;
                for (int i = 0, count = response.NodeList.Count; i < count; i++)
                {
                    t4 = Activator.CreateInstance<T4>();
                    CopyProperties(response.NodeList[i], ProByDataSource, t4, ProByDataDes);
                    // Each entity is upserted by its own DAO call, in response order.
                    _dao.InsertOrUpdateEntity<T4>(t4);
                }
                string delName = string.Empty;
                // The first entity property named "del" or "isdelete" in any case becomes the
                // delete column; if none exists, an empty name is passed to DeleteDataWhichHasDel.
                foreach (KeyValuePair<string, PropertyInfo> kv in ProByDataDes)
                {
                    if (kv.Key.ToLower() == "del" || kv.Key.ToLower() == "isdelete")
                    {
                        delName = kv.Key;
                        break;
                    }
                }
                _dao.DeleteDataWhichHasDel<T4>(delName);
                // The update time is advanced only after every node has been written.
                _dao.UpdateLastUpdateTime(tableName, DataConvert.ToDateTime(response.LastUpdateTime));

            }
            else
            {
                // An empty result still advances the stored time to the server's value.
                _dao.UpdateLastUpdateTime(tableName, DataConvert.ToDateTime(response.LastUpdateTime));
            }
        }

        /// <summary>
        /// Two properties differing only in case map to the same key, and the later one wins.
        /// </summary>
        private Dictionary<string, PropertyInfo> GetPropertyInfoDic(Type type)
        {
            Dictionary<string, PropertyInfo> dic = new Dictionary<string, PropertyInfo>();
            if (type != null)
            {
                PropertyInfo[] proinfos = type.GetProperties();
                if (proinfos != null)
                {
                    for (int i = 0; i < proinfos.Length; i++)
                    {
                        dic[proinfos[i].Name.ToLower()] = proinfos[i];
                    }
                }
            }

            return dic;
        }

        /// <summary>
        /// For each source property with a matching destination name, the value is converted to the
        /// destination type, with Nullable unwrapped. For example, a string "5" copied into an int?
        /// property becomes 5. A failed conversion is logged and null is assigned instead.
        /// </summary>
        private void CopyProperties(object source, PropertyInfo[] sourcePropertys, object des, Dictionary<string,PropertyInfo> desProDic)
        {
            // If any argument is null, nothing is copied.
            if (source == null || des == null || sourcePropertys == null || desProDic == null)
            {
                return;
            }
            object value = null, desVale = null;
            string proname = null;
            for (int i = 0; i < sourcePropertys.Length; i++)
            {
                proname = sourcePropertys[i].Name.ToLower();

                if (desProDic.ContainsKey(proname))
                {
                    value = sourcePropertys[i].GetValue(source, null);
                    try
                    {
                        desVale = Convert.ChangeType(value, Nullable.GetUnderlyingType(desProDic[proname].PropertyType) ?? desProDic[proname].PropertyType);
                    }
                    catch (Exception exp)
                    {
                        desVale = null;
                        Renrafen.CommonUtil.Log.WriteLog("转换数据失败，" + exp.Message);
                    }
                    desProDic[proname].SetValue(des, desVale, null);
                }
            }
        }
        #endregion


        /// <summary>
        /// The members from here on each forward one call to the DAO.
        /// </summary>
        public string GetUpdateSql()
        {
            return _dao.GetUpdateSql();          
        }

        public void updateBaseDate10031()
        {
            _dao.updateBaseDate10031();  
         }

        public void updateBaseDate10032()
        {
            _dao.updateBaseDate10032();
        }

        public void InsertBaseData10033()
        {
            _dao.updateBaseDate10033();
        }

        public void UpdateSqlofLogisticsNoCount()
        {
            _dao.UpdateSqlofLogisticsNoCount();        
        }

        public void InsertColumnPrintCount()
        {
            _dao.InsertColumnPrintCount();

        }
        public void InsertPrintCount()
        {
            _dao.InsertPrintCount();
        }

        public void InsertOrderFiled()
        {
            _dao.InsertOrderFiled();
        }

        public void InsertTag()
        {
            _dao.InsertTag();
        }

        public void CreateDistrictScreening()
        {
            _dao.CreateDistrictScreening();
        }

        public void InsertBillOrderColumn()
        {
            _dao.InsertBillOrderColumn();
        }
    }
}
