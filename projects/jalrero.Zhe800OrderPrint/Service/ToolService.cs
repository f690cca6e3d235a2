/*
 * Refreshes ship-template and template-label base data on a background thread and forwards
 * database maintenance calls to the tool DAO. StartUpdateBaseData starts UpdateBaseData, which
 * waits briefly, refreshes templates, calls UpdateShipTemplateName, then refreshes labels. Any
 * exception from that sequence is logged rather than thrown. GetPropertyInfoDic and CopyProperties
 * copy values between objects by case-insensitive property name, converting the type of each
 * value. The other public methods delegate straight to the DAO.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using Jalrero.OrderCommon.Common.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.Zhe800OrderPrint.IDao;
using jalrero.Zhe800OrderPrint.IService;
using Renrafen.ApiClient.Request;
using Renrafen.ApiClient.Request.Ship;
using Renrafen.ApiClient.Response.Ship;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
namespace jalrero.Zhe800OrderPrint.Service
{
    public partial class ToolService : IToolService, IServiceBase
    {
        IToolDao _dao;

        public ToolService(IToolDao dao)
        {
            _dao = dao;
        }

        public void StartUpdateBaseData()
        {
            // A background thread does not keep the process alive on exit, and StartUpdateBaseData
            // returns without waiting for the refresh.
            Thread thread = new Thread(UpdateBaseData);
            thread.IsBackground = true;
            thread.Start();
        }

        public void updateBaseDate10012()
        {
            _dao.updateBaseDate10012();
        }

        public void InsertBaseData()
        {
            _dao.InsertBaseData();
        }

        void UpdateBaseData()
        {
            try
            {
                // Pauses 200 ms (1 × 200) before the first refresh.
                Thread.Sleep(1 * 200);
                UpdateData<ShipTemplateGetUpdateRequest, GetSysShipTemplateListResponse, SysShipTemplateDTO, Sys_shipTemplate>("sys_shipTemplate");
                // Runs after the template refresh and before the label refresh; an exception in
                // any step skips the steps after it.
                _dao.UpdateShipTemplateName();
                UpdateData<ShipTemplateLableGetUpdateRequest, GetSysShipTemplateLableListResponse, SysShipTemplateLableDTO, Sys_shipTemplateLable>("sys_shipTemplateLable");
            }
            catch (Exception e)
            {
                Log.WriteLog("更新快递单模版信息时出现异常", e);
            }
            finally
            {
                Thread.CurrentThread.Abort();
            }
        }


        /// <summary>
        /// Keys are lowercased names, so "ShopId" is stored as "shopid"; if two properties differ
        /// only by case, the later one in the array replaces the earlier.
        /// </summary>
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
                        dic[propertys[i].Name.ToLower()] = propertys[i];
                    }
                }
            }
            return dic;
        }
        /// <summary>
        /// Returns without copying if any argument is null; a source property whose lowercased name
        /// has no match in desProDic is skipped.
        /// </summary>
        private void CopyProperties(object source, PropertyInfo[] sourcePropertys, object des, Dictionary<string, PropertyInfo> desProDic)
        {
            if (source == null || des == null || sourcePropertys == null || desProDic == null)
            {
                return;
            }
            object value = null;
            object valueConvert = null;
            string name = null;
            for (int i = 0; i < sourcePropertys.Length; i++)
            {
                name = sourcePropertys[i].Name.ToLower();
                if (desProDic.ContainsKey(name))
                {
                    // Example: an int 5 copied to a long? target converts to 5L. The string "abc"
                    // copied to an int target fails to convert, is logged, and is written as null.
                    value = sourcePropertys[i].GetValue(source, null);
                    try
                    {
                        // Nullable targets are converted to their underlying type. A null value, or
                        // one that cannot be converted, ends up as null; setting that on a
                        // value-type property still throws.
                        valueConvert = Convert.ChangeType(value, Nullable.GetUnderlyingType(desProDic[name].PropertyType) ?? desProDic[name].PropertyType);
                    }
                    catch (Exception e)
                    {
                        valueConvert = null;
                        Log.WriteLog("转换数据失败，" + e.Message);
                    }
                    desProDic[name].SetValue(des, valueConvert, null);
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
