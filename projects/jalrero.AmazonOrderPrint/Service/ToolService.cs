/*
 * Runs database upkeep and a background refresh of shipping template data. Most public methods
 * pass straight to IToolDao. StartUpdateBaseData starts a thread that refreshes ship templates,
 * renames them through the DAO, then refreshes template labels. GetPropertyInfoDic and
 * CopyProperties copy same-named properties between objects through reflection, matching names
 * without regard to case.
 */
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.AmazonOrderPrint.IDao;
using jalrero.AmazonOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.ApiClient;
using Renrafen.ApiClient.Request.Ship;
using Renrafen.ApiClient.Response.Ship;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;

namespace jalrero.AmazonOrderPrint.Service
{
    public partial class ToolService : IToolService, IServiceBase
    {
        private IToolDao _dao;

        public ToolService(IToolDao dao)
        {
            _dao = dao;
        }

        public void StartUpdateBaseData()
        {
            // A background thread, so the caller is not blocked and the process is not kept alive.
            new Thread(new ThreadStart(this.UpdateBaseData))
            {
                IsBackground = true
            }.Start();
        }

        public void updateBaseDate10052()
        {
            _dao.updateBaseDate10052();
        }
        //插入新的基础数据.
        public void InsertBaseData()
        {
            _dao.InsertBaseData();
        }

        //添加支付方式类型
        public void InsertPayacounttype()
        {
            _dao.InsertPayacounttype();
        }

        private void UpdateBaseData()
        {
            try
            {
                // Waits 200 ms before the first update.
                Thread.Sleep(200);

                // Templates first, then UpdateShipTemplateName, then labels; an exception in any
                // step skips the rest and is logged below.
                this.UpdateData<ShipTemplateGetUpdateRequest, GetSysShipTemplateListResponse, SysShipTemplateDTO, Sys_shipTemplate>("sys_shipTemplate");
                _dao.UpdateShipTemplateName();
                this.UpdateData<ShipTemplateLableGetUpdateRequest, GetSysShipTemplateLableListResponse, SysShipTemplateLableDTO, Sys_shipTemplateLable>("sys_shipTemplateLable");
            }
            catch (Exception e)
            {
                Log.WriteLog("更新快递单模版信息时出现异常", e);
            }
            finally
            {
                // Runs whether or not the updates succeeded, ending this worker thread by aborting
                // it.
                Thread.CurrentThread.Abort();
            }
        }

        private Dictionary<string, PropertyInfo> GetPropertyInfoDic(Type type)
        {
            Dictionary<string, PropertyInfo> propertyDic = new Dictionary<string, PropertyInfo>();
            if (type != null)
            {
                PropertyInfo[] propertyInfos = type.GetProperties();
                if (propertyInfos != null)
                {
                    for (int i = 0; i < propertyInfos.Length; i++)
                    {
                        // Keys are lower-cased, so "ShopId" and "shopid" share one key, and a
                        // later property with the same lower-case name replaces the earlier one.
                        propertyDic[propertyInfos[i].Name.ToLower()] = propertyInfos[i];
                    }
                }
            }
            return propertyDic;
        }

        private void CopyProperties(object source, PropertyInfo[] sourcePropertys, object des, Dictionary<string, PropertyInfo> desProDic)
        {
            if (source == null || des == null || sourcePropertys == null || desProDic == null)
            {
                return;
            }
            object value = null;
            object cValue = null;
            string pName = null;
            for (int i = 0; i < sourcePropertys.Length; i++)
            {
                pName = sourcePropertys[i].Name.ToLower();
                // Source properties with no lower-case match in the destination are skipped.
                if (desProDic.ContainsKey(pName))
                {
                    value = sourcePropertys[i].GetValue(source, null);
                    try
                    {
                        // Nullable targets convert to their underlying type: source int 5 into a
                        // long? property becomes 5L before SetValue.
                        cValue = Convert.ChangeType(value, Nullable.GetUnderlyingType(desProDic[pName].PropertyType) ?? desProDic[pName].PropertyType);
                    }
                    catch (Exception e)
                    {
                        // A failed conversion is logged and null is written to the destination
                        // property.
                        cValue = null;
                        Log.WriteLog("转换数据失败，" + e.Message);
                    }
                    desProDic[pName].SetValue(des, cValue, null);
                }
            }
        }

        public string GetUpdateSql()
        {
            return _dao.GetUpdateSql();
        }

        public void updateBaseDate10008()
        {
            _dao.updateBaseDate10008();
        }

        public void updateBaseDate10009()
        {
            _dao.updateBaseDate10009();
        }


        public void InsertBaseData10033()
        {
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
