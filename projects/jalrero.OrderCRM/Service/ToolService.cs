/*
 * Runs base-data maintenance: a background refresh of ship templates and ship template labels,
 * plus numbered update steps that forward to IToolDao. The refresh thread calls the generic
 * UpdateData for templates, then fixes template names through the DAO, then calls UpdateData for
 * labels. The private reflection helpers copy properties between objects by case-insensitive name,
 * converting each value's type.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Jalrero.OrderCommon.Common;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IDao;
using jalrero.OrderCRM.IService;
using Renrafen.ToolBox.Common;
using Renrafen.ApiClient.Request.Version;
using Renrafen.ApiClient.Response.Version;
using Renrafen.CommonUtil;
using System.Threading;
using Renrafen.ApiClient.Request.Ship;
using Renrafen.ApiClient.Response.Ship;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.DataUtil;
using System.Reflection;

namespace jalrero.OrderCRM.Service
{
    public partial class ToolService : IToolService, IServiceBase
    {
        private IToolDao _dao = null;
        public ToolService(IToolDao dao)
        {
            _dao = dao;
        }

        public void StartUpdateBaseData()
        {
            // The refresh runs on a background thread, so it does not keep the process alive and
            // StartUpdateBaseData returns at once. Any failure is logged in that thread and never
            // reaches the caller.
            Thread updateThread = new Thread(UpdateBaseData);
            updateThread.IsBackground = true;
            updateThread.Start();
        }

        public void InsertBaseData()
        {
            _dao.InsertBaseData();
        }

        /// <summary>
        /// 更新基础数据
        /// </summary>
        private void UpdateBaseData()
        {

            try
            {
                Thread.Sleep(200);
                // Templates are refreshed before UpdateShipTemplateName and labels after it; an
                // exception in any step skips the steps after it.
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

        private Dictionary<string, PropertyInfo> GetPropertyInfoDic(Type type)
        {
            Dictionary<string, PropertyInfo> dic = new Dictionary<string, PropertyInfo>();
            if (type != null)
            {
                PropertyInfo[] propertys = type.GetProperties();
                if (propertys != null)
                {
                    for (int i = 0; i < propertys.Length; i++)
                    {
                        // Keys are lower-cased names, so two properties that differ only in case
                        // share one key and the later one in GetProperties order wins. A null type
                        // gives an empty dictionary.
                        dic[propertys[i].Name.ToLower()] = propertys[i];
                    }
                }
            }
            return dic;
        }
        private void CopyProperties(object source, PropertyInfo[] sourcePropertys,
            object des, Dictionary<string, PropertyInfo> desProDic)
        {
            if (source == null || des == null || sourcePropertys == null || desProDic == null)
            {
                return;
            }
            object sourceValue = null;
            object desValue = null;

            string proName = null;
            for (int i = 0; i < sourcePropertys.Length; i++)
            {
                proName = sourcePropertys[i].Name.ToLower();
                // Source properties with no destination of the same lower-cased name are skipped.
                // Values are converted to the destination type, or to its underlying type when it
                // is Nullable, so a string "5" becomes 5 for an int? property.
                if (desProDic.ContainsKey(proName))
                {
                    sourceValue = sourcePropertys[i].GetValue(source, null);
                    try
                    {
                        desValue = System.Convert.ChangeType(sourceValue, Nullable.GetUnderlyingType(desProDic[proName].PropertyType) ?? desProDic[proName].PropertyType);
                    }
                    catch (Exception ex)
                    {
                        // A value that cannot be converted, including a null source for a
                        // value-type target, is logged and replaced by null before the assignment.
                        desValue = null;
                        Log.WriteLog("转换数据失败，" + ex.Message);
                    }
                    desProDic[proName].SetValue(des, desValue, null);
                }

            }
        }

        public string GetUpdateSql()
        {
            return _dao.GetUpdateSql();
        }


        /// <summary>
        /// This step has an empty body; every other numbered step makes exactly one IToolDao call.
        /// </summary>
        public void updateBaseDate10031()
        { }

        public void updateBaseDate10032()
        {
            _dao.updateBaseDate10032();
        }

        public void InsertBaseData10033()
        {
            _dao.updateBaseDate10033();
        }

        public void UpdateBillOrderAndBillOrderProduct10034()
        {
            _dao.UpdateBillOrderAndBillOrderProduct10034();
        }

        public void UpdateBillGridColumn10035()
        {
            _dao.UpdateBillGridColumn10035();
        }

        public void UpdateBillGridColumn10036()
        {
            _dao.UpdateBillGridColumn10036();
        }

        public void UpdateSql1001()
        {
            _dao.UpdateSql1001();
        }

        public void UpdateSql1002()
        {
            _dao.UpdateSql1002();
        }

        public void UpdateSql11003()
        {
            _dao.UpdateSql11003();
        }

        public void UpdateSql11004()
        {
            _dao.UpdateSql11004();
        }

        public void UpdateSql11005()
        {
            _dao.UpdateSql11005();
        }

        public void UpdateSql11006()
        {
            _dao.UpdateSql11006();
        }
    }
}
