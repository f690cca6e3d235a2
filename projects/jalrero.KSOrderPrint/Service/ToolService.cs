/*
 * Keeps local base data current and runs schema and seed steps on the local database; the schema
 * and seed methods just pass through to the tool DAO. StartUpdateBaseData starts a background
 * thread that pulls incremental changes for ship templates and then their labels from a remote
 * API. For each table, UpdateData sends the last stored update time, copies each returned DTO into
 * a new entity by case-insensitive property name, and inserts or updates it. It then runs a delete
 * step and stores the server's new update time.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using jalrero.KSOrderPrint.IService;
using jalrero.KSOrderPrint.IDao;
using Renrafen.ToolBox.Common;
using Renrafen.ApiClient.Request;
using Renrafen.ApiClient.Request.Ship;
using Renrafen.ApiClient.Response;
using Jalrero.OrderCommon.Common.DbEntity;
using System.Threading;

namespace jalrero.KSOrderPrint.Service
{
    public class ToolService : IToolService, Renrafen.ToolBox.Common.IServiceBase
    {
        private IToolDao _dao;
        public ToolService(IToolDao dao)
        {
            this._dao = dao;
        }

        /// <summary>
        /// Returns at once. The update runs on a background thread, which does not keep the process
        /// alive, and its errors are only logged.
        /// </summary>
        public void StartUpdateBaseData()
        {
            Thread t = new Thread(UpdateBaseData);
            t.IsBackground = true;
            t.Start();
        }

        public void InsertBaseData()
        {

            this._dao.InsertBaseData();
        }
        /// <summary>
        /// 更新基础数据
        /// </summary>
        private void UpdateBaseData()
        {
            try
            {
                Thread.Sleep(200);
                // Templates are synced before labels, and the DAO updates template names between
                // the two steps.
                UpdateData<ShipTemplateGetUpdateRequest, Renrafen.ApiClient.Response.Ship.GetSysShipTemplateListResponse, Renrafen.ApiClient.Response.Ship.SysShipTemplateDTO, Sys_shipTemplate>("sys_shipTemplate");
                this._dao.UpdateShipTemplateName();

                UpdateData<ShipTemplateLableGetUpdateRequest, Renrafen.ApiClient.Response.Ship.GetSysShipTemplateLableListResponse, Renrafen.ApiClient.Response.Ship.SysShipTemplateLableDTO, Sys_shipTemplateLable>("sys_shipTemplateLable");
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
        /// T1 is the request type and T2 its response. T3 is the DTO type in the response's
        /// NodeList, and T4 is the local entity each DTO is copied into. tableName keys the stored
        /// last-update time.
        /// </summary>
        private void UpdateData<T1, T2, T3, T4>(string tableName)
            where T1 : BaseGetUpdateRequest<T2>
            where T2 : Renrafen.ApiClient.Response.BaseGetResponse<T3>
            where T3 : Renrafen.ApiClient.BaseDTO
            where T4 : Renrafen.CommonUtil.BaseEntity
        {
            // The request is built by reflection through a constructor that takes one string
            // argument. A T1 without such a constructor throws at run time.
            T1 request = (T1)Activator.CreateInstance(typeof(T1), "");
            request.DomainName = this._dao.GetLoginDomainName();
            request.IsGZip = true;
            request.Sequence = CurrentLoginUser.Sequence;
            // Only changes since this stored time are requested, so each run is incremental.
            request.StartTime = _dao.GetLastUpdateTime(tableName);
            T2 result = request.GetResponse();
            // On an API error the stored time is left unchanged, so the next run asks for the same
            // range again.
            if (result.IsError)
            {
                Renrafen.CommonUtil.Log.WriteLog("更新" + tableName + "数据时出现异常" + result.ErrorMessage);
                return;
            }
            // With no changes, the server's LastUpdateTime is still saved. This moves the window
            // forward without touching any rows.
            if (result.NodeList == null || result.NodeList.Count <= 0)
            {
                _dao.UpdateLastUpdateTime(tableName, Renrafen.CommonUtil.DataConvert.ToDateTime(result.LastUpdateTime));
                return;
            }
            PropertyInfo[] results = typeof(T3).GetProperties();
            // Entity properties are keyed by lower-cased name, so a DTO property maps to the
            // entity property whose name differs only in case.
            Dictionary<string, PropertyInfo> destProvinceDic = GetPropertyInfoDic(typeof(T4));
            T4 t;
            int counts = result.NodeList.Count;
            for (int i = 0; i < counts; i++)
            {
                t = Activator.CreateInstance<T4>();
                T3 tmp = result.NodeList[i];
                CopyProperties(result.NodeList[i], results, t, destProvinceDic);
                this._dao.InsertOrUpdateEntity<T4>(t);
            }
            // 判断是否含有删除字段
            string haveDelPropName = string.Empty;
            // The first entity property named del or isdelete, in any case, is taken as the delete
            // flag. Its name, or an empty string when none matches, is passed to the DAO's delete
            // step.
            foreach (var v in destProvinceDic)
            {
                if (v.Key.ToLower() == "del" || v.Key.ToLower() == "isdelete")
                {
                    haveDelPropName = v.Key;
                    break;
                }
            }
            _dao.DeleteDataWhichHasDel<T4>(haveDelPropName);
            _dao.UpdateLastUpdateTime(tableName, Renrafen.CommonUtil.DataConvert.ToDateTime(result.LastUpdateTime));
           
        }

        /// <summary>
        /// When two properties differ only by case, the later one in GetProperties order overwrites
        /// the earlier entry.
        /// </summary>
        private Dictionary<String, PropertyInfo> GetPropertyInfoDic(Type type)
        {
            //转移目标
            Dictionary<String, PropertyInfo> destPropertyList = new Dictionary<String, PropertyInfo>();
            if (type != null)
            {
                PropertyInfo[] destPropertys = type.GetProperties();
                if (destPropertys != null)
                {
                    for (int i = 0; i < destPropertys.Length; i++)
                    {
                        destPropertyList[destPropertys[i].Name.ToLower()] = destPropertys[i];
                    }
                }
            }
            return destPropertyList;
        }

        /// <summary>
        /// Copies only the properties whose lower-cased name exists on the target. Each value is
        /// converted to the target type with Nullable&lt;T&gt; unwrapped first; for example, a
        /// string "5" copied into an int? property becomes 5.
        /// </summary>
        private void CopyProperties(object source, PropertyInfo[] sourcePropertys, object des, Dictionary<String, PropertyInfo> desProDic)
        {
            if (source == null || des == null || sourcePropertys == null || desProDic == null)
            {
                return;
            }
            //属性名
            String propertyName = null;
            object value = null;
            object convertResult = null;
            //获得值
            for (int i = 0; i < sourcePropertys.Length; i++)
            {
                propertyName = sourcePropertys[i].Name.ToLower();
                if (desProDic.ContainsKey(propertyName))
                {
                    value = sourcePropertys[i].GetValue(source, null);
                    //----------------转换类型-----------------
                    try
                    {
                        convertResult = Convert.ChangeType(value, Nullable.GetUnderlyingType(desProDic[propertyName].PropertyType) ?? desProDic[propertyName].PropertyType);
                    }
                    catch (Exception ex)
                    {
                        // A value that cannot be converted is logged, and the target property gets
                        // null instead of the copy stopping. A null source value headed for a
                        // non-nullable value type also throws in ChangeType and lands here.
                        convertResult = null;
                        Renrafen.CommonUtil.Log.WriteLog("转换数据失败，" + ex.Message);
                    }
                    desProDic[propertyName].SetValue(des, convertResult, null);
                }
            }
        }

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

        public bool CheckBillOrder(string connString)
        {
            return _dao.CheckBillOrder(connString);
        }

        public bool CheckTable(string connString)
        {
            return _dao.CheckTable(connString);
        }
        public void UpdateSqlofbill_order_index()
        {
            _dao.UpdateSqlofbill_order_index();
        }





        public void CreateDistrictScreening()
        {
            _dao.CreateDistrictScreening();
        }
        public void InsertBillOrderColumn()
        {
            _dao.InsertBillOrderColumn();
        }

        public void InsertTableColumn()
        {
            _dao.InsertTableColumn();
        }

        public void CreateTableIndex()
        {
            _dao.CreateTableIndex();
        }
    }
}
