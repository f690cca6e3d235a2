/*
 * Runs maintenance of local base data and the database structure. StartUpdateBaseData refreshes
 * ship templates on a background thread in a fixed order: templates first, then the ship-template
 * name update, then template labels. Any exception ends that run with a log entry. Each of the
 * other public methods forwards one schema or data repair to the data-access object. Two
 * reflection helpers copy properties with matching names between objects, ignoring case.
 */
using System;
using System.Collections.Generic;

using Renrafen.CommonUtil;
using jalrero.SelveFenOrderPrint.IService;
using jalrero.SelveFenOrderPrint.IDao;
using jalrero.SelveFenOrderPrint.Common.DaoImpl;
using Renrafen.ApiClient.Request.Ship;
using Renrafen.ApiClient.Response.Ship;
using Jalrero.OrderCommon.Common.DbEntity;
using System.Reflection;
using Jalrero.OrderCommon.Common.DaoImpl;
using Renrafen.ApiClient.Request;
using Renrafen.ApiClient.Response;
using Renrafen.ApiClient.Response.ItemCat;
using Jalrero.OrderCommon.Common;
using System.Threading;
using RenrafenCommonUtil.FrmCommonInterface;
using jalrero.SelveFenOrderPrint.Common;
using Renrafen.ApiClient.Request.ItemCat;
using Jalrero.OrderCommon.Common.Manager;
using Renrafen.ApiClient.Request.Tmc;
using Renrafen.ApiClient.Response.Tmc;
using Renrafen.ToolBox.Tool;
using Jalrero.OrderCommon.Common.Tools.Common;

namespace jalrero.SelveFenOrderPrint.Service
{
    /// <summary>
    /// 工具相关的服务接口
    /// </summary>
    public partial class ToolService : IToolService
    {
        /// <summary>
        /// 工具相关的数据操作接口
        /// </summary>
        IToolDao _dao;

        /// <summary>
        /// 初始化工具服务接口
        /// </summary>
        /// <param name="dao"></param>
        public ToolService(IToolDao dao)
        {
            _dao = dao;
        }

        /// <summary>
        /// 启动更新基础数据的线程
        /// </summary>
        public void StartUpdateBaseData()
        {
            // The thread is a background thread, so it does not keep the process alive on exit,
            // and the caller returns at once.
            ThreadStart updateThreadStart = new ThreadStart(UpdateBaseData);
            Thread updateThread = new Thread(updateThreadStart);
            updateThread.IsBackground = true;
            updateThread.Start();
        }

        /// <summary>
        /// 运行修复工具订单时间数据
        /// </summary>
        public void updateBaseDate10017()
        {
            // Runs the data layer's repair for this code. Nothing is checked here, so the data
            // layer decides what repeated calls do.
            _dao.updateBaseDate10017();
        }

        /// <summary>
        /// 更新基础数据
        /// </summary>
        private void UpdateBaseData()
        {
            try
            {
                // The updates run one after another after a 200 ms pause. An exception in one
                // skips the rest of the run and is logged below.
                Thread.Sleep(200);
                //更新快递模版信息
                UpdateData<ShipTemplateGetUpdateRequest, GetSysShipTemplateListResponse, SysShipTemplateDTO, Sys_shipTemplate>("sys_shipTemplate");
                //更新微店的快递模版
                _dao.UpdateShipTemplateName();
                //更新快递模版物流信息
                UpdateData<ShipTemplateLableGetUpdateRequest, GetSysShipTemplateLableListResponse, SysShipTemplateLableDTO, Sys_shipTemplateLable>("sys_shipTemplateLable");
            }
            catch (System.Exception ex)
            {
                Log.WriteLog("更新快递单模版信息时出现异常", ex);
            }
            finally
            {                
                Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// 获取类型的属性字典（属性名小写为键）
        /// </summary>
        private Dictionary<string, PropertyInfo> GetPropertyInfoDic(Type type)
        {
            Dictionary<string, PropertyInfo> dic = new Dictionary<string, PropertyInfo>();
            if (type != null)
            {
                PropertyInfo[] des = type.GetProperties();
                if (des != null)
                {
                    for (int i = 0; i < des.Length; i++)
                    {
                        // Keys are lower-cased names, so properties that differ only in case
                        // overwrite each other and the last one returned wins. A null type gives
                        // an empty dictionary.
                        dic[des[i].Name.ToLower()] = des[i];
                    }
                }
            }
            return dic;
        }

        /// <summary>
        /// 复制属性
        /// </summary>
        /// <param name="source"></param>
        /// <param name="sourcePropertys"></param>
        /// <param name="des"></param>
        /// <param name="desProDic"></param>
        private void CopyProperties(object source, PropertyInfo[] sourcePropertys, object des, Dictionary<string, PropertyInfo> desProDic)
        {
            // Any null argument makes the copy do nothing.
            if (source == null || des == null || sourcePropertys == null || desProDic == null)
            {
                return;
            }
            object sourceVaule = null;
            object desVaule = null;
            string sourceName = null;
            for (int i = 0; i < sourcePropertys.Length; i++)
            {
                // Source names are lower-cased to match the keys from GetPropertyInfoDic, so
                // FooBar copies into foobar.
                sourceName = sourcePropertys[i].Name.ToLower();
                if (desProDic.ContainsKey(sourceName))
                {
                    sourceVaule = sourcePropertys[i].GetValue(source, null);
                    try
                    {
                        // Values are converted to the target type, unwrapping Nullable first; for
                        // example, the string "12" becomes 12 for an int? property. A failed
                        // conversion is logged and null is written instead.
                        desVaule = Convert.ChangeType(sourceVaule, Nullable.GetUnderlyingType(desProDic[sourceName].PropertyType) ?? desProDic[sourceName].PropertyType);
                    }
                    catch (Exception ex)
                    {
                        desVaule = null;
                        Log.WriteLog("转换数据失败，" + ex.Message);
                    }
                    desProDic[sourceName].SetValue(des, desVaule, null);
                }
            }
        }

        /// <summary>
        /// 工具运行时修改代码字段，用来同步已经下载的订单保存版本文件时，产生误差项问题
        /// </summary>
        public void updateBaseDate10009()
        {
            _dao.updateBaseDate10009();
        }

        /// <summary>
        /// 运行修复原发货单发货状态数据错误问题
        /// </summary>
        public void updateBaseDate10010()
        {
            _dao.updateBaseDate10010();
        }

        /// <summary>
        /// 增加快递单表拆分次数 2015.04.24
        /// </summary>
        public void UpdateSqlofOrder()
        {

            // The schema change is carried out entirely by the data layer.
            _dao.UpdateSqlofOrder();
        }

        /// <summary>
        /// 增加快递单表发货单次数 2015.04.24
        /// </summary>
        public void UpdateSqlofLogisticsNoCount()
        {

            _dao.UpdateSqlofLogisticsNoCount();
        }

        /// <summary>
        /// 增加快递单打印次数的字段 2015.04.24
        /// </summary>
        public void InsertColumnPrintCount()
        {
            _dao.InsertColumnPrintCount();
        }

        /// <summary>
        /// 实现快递单打印次数 2015.04.24
        /// </summary>
        public void InsertPrintCount()
        {
            _dao.InsertPrintCount();
        }
        /// <summary>
        /// 增加快递单字段（用户名等） 2016-09-21
        /// </summary>
        public void InsertOrderFiled()
        {
            // Forwards to the data layer with no return value and no error handling of its own, so
            // any exception reaches the caller.
            _dao.InsertOrderFiled();
        }



    }
}
