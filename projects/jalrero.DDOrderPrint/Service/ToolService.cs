/*
 * Keeps local base data up to date and runs schema or data update steps. StartUpdateBaseData
 * starts UpdateBaseData on a background thread, which updates ship templates, renames them, then
 * updates their labels, logging any failure. GetPropertyInfoDic and CopyProperties copy values
 * between objects by matching property names case-insensitively, converting each value to the
 * target property's type. The public update and insert methods each make one call to the DAO.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using jalrero.DDOrderPrint.IService;
using jalrero.DDOrderPrint.IDao;
using Renrafen.ApiClient;
using Renrafen.ToolBox.Tool;
using Renrafen.ApiClient.Response.Ship;
using Renrafen.ApiClient.Request.Ship;
using System.Threading;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.CommonUtil;
using System.Reflection;

namespace jalrero.DDOrderPrint.Service
{
    public partial class ToolService : IToolService
    {
        private IToolDao _dao;

        public ToolService(IToolDao dao)
        {
            _dao = dao;
        }

        #region IToolService 成员

        public void StartUpdateBaseData()
        {
            // Background thread, so a running update does not keep the process alive at exit.
            Thread thread = new Thread(new ThreadStart(UpdateBaseData));
            thread.IsBackground = true;
            thread.Start();
        }

        public void updateBaseDate10010()
        {
            _dao.updateBaseDate10010();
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
                #region 更新快递单模版
                try
                {
                    // Waits 200 ms before the first update.
                    Thread.Sleep(200);
                    // Templates are updated before labels, and the rename runs between the two.
                    UpdateData<ShipTemplateGetUpdateRequest, GetSysShipTemplateListResponse, SysShipTemplateDTO, Sys_shipTemplate>("sys_shipTemplate");
                    _dao.UpdateShipTemplateName();
                    UpdateData<ShipTemplateLableGetUpdateRequest, GetSysShipTemplateLableListResponse, SysShipTemplateLableDTO, Sys_shipTemplateLable>("sys_shipTemplateLable");
                    
                }
                catch (Exception e)
                {
                    // A failure in any of the three steps is logged here and the remaining steps
                    // are skipped.
                    Log.WriteLog("更新快递单模版信息时出现异常", e);
                }
                #endregion

            }
            finally
            {
                // Ends the worker thread by aborting it in the finally block, after any exception
                // has been logged.
                Thread.CurrentThread.Abort();
            }
        }
        /// <summary>
        /// Keys are lower-cased names, so "ShopName" and "shopname" map to the same entry; if two
        /// properties differ only in case, the later one replaces the earlier.
        /// </summary>
        private Dictionary<string, PropertyInfo> GetPropertyInfoDic(Type type)
        {
            Dictionary<string, PropertyInfo> dicPropertyInfo = new Dictionary<string, PropertyInfo>();
            if (type != null)
            {
                PropertyInfo[] propertys = type.GetProperties();
                if (propertys != null)
                {
                    //key property.Name.ToLower(), value PropertyInfo
                    for (int i = 0; i < propertys.Length; i++)
                    {
                        // Uses the indexer, not Add, so a repeated key overwrites instead of
                        // throwing.
                        dicPropertyInfo[propertys[i].Name.ToLower()] = propertys[i];
                    }
                }
            }
            return dicPropertyInfo;
        }

     
        private void CopyProperties(object source, PropertyInfo[] sourcePropertys,
            object des, Dictionary<string, PropertyInfo> desProDic)
        {
            // Any null argument makes the method return without copying anything.
            if (source == null || des == null || sourcePropertys == null
                || desProDic == null)
            {
                return;
            }
            object value = null;
            object desValue = null;
            string key = null;
            for (int i = 0; i < sourcePropertys.Length; i++)
            {
                key = sourcePropertys[i].Name.ToLower();
                // Source properties with no matching target name are skipped, and target
                // properties with no source match keep their values.
                if (desProDic.ContainsKey(key))
                {
                    // Example: source "ShopId" holding the string "12" and target "shopid" of type
                    // int? converts through int and sets 12.
                    value = sourcePropertys[i].GetValue(source, null);
                    try
                    {
                        // Nullable target types are converted through their underlying type.
                        // ChangeType fails on values that cannot be converted. In that case the
                        // target is set to null, which itself throws for non-nullable value types.
                        desValue = Convert.ChangeType(value, Nullable.GetUnderlyingType(desProDic[key].PropertyType) ?? desProDic[key].PropertyType);
                    }
                    catch (Exception e)
                    {
                        desValue = null;
                        Log.WriteLog("转换数据失败，"+e.Message);                        
                    }
                    desProDic[key].SetValue(des, desValue, null);
                }
            }
        }

        #endregion


        #region 数据更新

        public string GetUpdateSql()
        {
            return _dao.GetUpdateSql();
        }
        #endregion

    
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
            // Despite the Insert name, this calls the DAO's updateBaseDate10033.
            _dao.updateBaseDate10033();
        }

        public void UpdateSqlofOrder()
        {
            _dao.UpdateSqlofOrder();
        }

        public void UpdateSqlofLogisticsNoCount()
        {            
            _dao.UpdateSqlofLogisticsNoCount();
        }

        public void InsertOrderFiled()
        {
            _dao.InsertOrderFiled();
        }
    }
}
