/*
 * Maintenance and upgrade service. It refreshes shipping-template data from the remote API on a
 * background thread, and it exposes database setup and upgrade steps that each call one matching
 * DAO method. The refresh updates templates first, then template names, then template labels, in
 * that order. The reflection helpers copy values between objects whose properties share a name
 * regardless of case, converting each value to the destination property's type.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using jalrero.XPOrderPrint.DbEntity.ViewEntity;
using jalrero.XPOrderPrint.IDao;
using jalrero.XPOrderPrint.IService;
using Renrafen.ApiClient.Request.Ship;
using Renrafen.ApiClient.Response.Ship;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.XPOrderPrint.Service
{
    public partial class ToolService : IToolService
    {
        /// <summary>
        /// Every public method except StartUpdateBaseData calls straight into this DAO.
        /// </summary>
        private IToolDao _dao;

        public ToolService(IToolDao dao)
        {
            _dao = dao;
        }


        /// <summary>
        /// 高级工具-更新基础资料
        /// </summary>
        public void StartUpdateBaseData()
        {
            // The refresh runs on a background thread, so this returns immediately and reports no
            // result or completion.
            Thread t = new Thread(new ThreadStart(UpdateBaseData));
            t.IsBackground = true;
            t.Start();
        }


        public void updateBaseDate10005()
        {
            _dao.updateBaseDate10005();
        }

        /// <summary>
        /// 新增基础资料
        /// </summary>
        public void InsertBaseData()
        {
            _dao.InsertBaseData();
        }

        /// <summary>
        /// 更新基础资料
        /// </summary>
        private void UpdateBaseData()
        {
            try
            {
                // Waits 200 ms before the first request.
                Thread.Sleep(200);
                //更新发货模板
                UpdateData<ShipTemplateGetUpdateRequest, GetSysShipTemplateListResponse, SysShipTemplateDTO, Sys_shipTemplate>(
                    "sys_shipTemplate");

                // Runs after the templates are refreshed and before the labels.
                _dao.UpdateShipTemplateName();
                //更新发货模板标签
                UpdateData<ShipTemplateLableGetUpdateRequest, GetSysShipTemplateLableListResponse, SysShipTemplateLableDTO,
                    Sys_shipTemplateLable>("sys_shipTemplateLable");
            }
            catch (Exception e)
            {
                // An exception in any step is logged and the later steps are skipped. A failed
                // template refresh therefore leaves the labels untouched.
                Log.WriteLog("更新快递单模版信息时出现异常", e);
            }
            finally
            {
                // The background thread is ended by aborting itself once the work is done or has
                // failed.
                Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// 获取类型属性信息字典
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private Dictionary<string, PropertyInfo> GetPropertyInfoDic(Type type)
        {
            // Keys are lower-cased property names. If two properties differ only in case, the
            // later one in GetProperties order replaces the earlier one.
            Dictionary<string, PropertyInfo> resultDic = new Dictionary<string, PropertyInfo>();
            if (type != null)
            {
                PropertyInfo[] propertys = type.GetProperties();
                if (propertys != null)
                {
                    for (int i = 0; i < propertys.Length; i++)
                    {
                        resultDic[propertys[i].Name.ToLower()] = propertys[i];
                    }
                }
            }
            return resultDic;
        }

        /// <summary>
        /// 复制两个对象的实例成员
        /// </summary>
        /// <param name="source"></param>
        /// <param name="des"></param>
        /// <param name="desProDic"></param>
        private void CopyProperties(object source, PropertyInfo[] sourcePropertys, object des,
                                    Dictionary<string, PropertyInfo> desProDic)
        {
            // If any argument is null, nothing is copied.
            if (source == null || des == null || sourcePropertys == null || desProDic == null) return;
            object value = null;
            object convertValue = null;
            string name = null;
            for (int i = 0; i < sourcePropertys.Length; i++)
            {
                name = sourcePropertys[i].Name.ToLower();
                // Matching ignores case, so a source ShopId fills a destination shopid. Source
                // properties with no match are skipped.
                if (desProDic.ContainsKey(name))
                {
                    value = sourcePropertys[i].GetValue(source, null);
                    try
                    {
                        // Nullable<T> targets are converted to their underlying type. ChangeType
                        // fails for types that are not IConvertible. When that happens, null is
                        // assigned below.
                        Type targetType = Nullable.GetUnderlyingType(desProDic[name].PropertyType) ?? desProDic[name].PropertyType;
                        convertValue = value == null ? null : Convert.ChangeType(value, targetType);
                    }
                    catch (Exception e)
                    {
                        convertValue = null;
                        Log.WriteLog("转换数据失败，" + e.Message);
                    }
                    // Runs outside the try block, so an exception from SetValue itself reaches the
                    // caller. A failed conversion, or a null source value, is written as null.
                    desProDic[name].SetValue(des, convertValue, null);
                }
            }
        }

        /// <summary>
        /// Returns the SQL text the DAO supplies; it is not run here.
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
            // Forwards to the DAO's updateBaseDate10033.
            _dao.updateBaseDate10033();
        }

        public void UpdateSqlofbill_order_index()
        {
            _dao.UpdateSqlofbill_order_index();
        }

        public void updateBaseDate10021()
        {
            _dao.updateBaseDate10021();
        }

        public void updateBaseDate10022()
        {
            _dao.updateBaseDate10022();
        }

        public void UpdateBaseDate10023()
        {
            _dao.UpdateBaseDate10023();
        }

        public void InsertPrintNo()
        {
            // Like the other one-line steps in this class, it has no error handling, so DAO
            // exceptions reach the caller.
            _dao.InsertPrintNo();
        }

        /// <summary>
        /// 插入下载时间
        /// </summary>
        public void InsertDownloadTime()
        {
            _dao.InsertDownloadTime();
        }

        public void InsertColumnProperty()
        {
            _dao.InsertColumnProperty();
        }

        /// <summary>
        /// 插入默认数据
        /// </summary>
        public void InsertColumnPrintBatchTime()
        {
            _dao.InsertColumnPrintBatchTime();
        }

        /// <summary>
        /// 插入打印页号
        /// </summary>
        public void InsertColumnPrintPageIndex()
        {
            _dao.InsertColumnPrintPageIndex();
        }

        /// <summary>
        /// 基本的配置信息
        /// </summary>
        public void InsertField()
        {
            _dao.InsertField();
        }

        /// <summary>
        /// 创建发货信息的表结构
        /// </summary>
        public void CreateJDTable()
        {
            // Only calls the DAO; the table it creates is defined there.
            _dao.CreateJDTable();
        }

        /// <summary>
        /// 更新默认商品数量为1
        /// </summary>
        public void DefaultNums()
        {
            _dao.DefaultNums();
        }

        public void DeleteUserConfigBySection()
        {
            // Deletes user config through the DAO; which section is removed is decided there.
            _dao.DeleteUserConfigBySection();
        }

        public void InsertWeight()
        {
            _dao.InsertWeight();
        }

        public void InsertColumnWeight()
        {
            _dao.InsertColumnWeight();
        }

        public void InsertOuterCode()
        {
            _dao.InsertOuterCode();
        }

        public void InsertColumnShipTime()
        {
            _dao.InsertColumnShipTime();
        }

        public void InsertShipTime()
        {
            _dao.InsertShipTime();
        }

        public void InsertColumnPrintCount()
        {
            _dao.InsertColumnPrintCount();
        }

        public void InsertPrintCount()
        {
            _dao.InsertPrintCount();
        }

        public void InsertPrintTime()
        {
            _dao.InsertPrintTime();
        }       

        /// <summary>
        /// 创建退款单
        /// </summary>
        public void CreateRefundOrder()
        {
           // Only calls the DAO to create the refund order structure.
           _dao.CreateRefundOrder();
        }

        /// <summary>
        /// 获取无用的快递单id
        /// </summary>
        /// <returns></returns>
        public IList<Bill_Express> GetExpressId()
        {
            // Returns the express bill rows the DAO reports for cleanup.
            return _dao.GetExpressId();
        }

        /// <summary>
        /// 删除无用的快递单
        /// </summary>
        /// <param name="id"></param>
        public void DelExpress(int id)
        {
            // Removes one express bill per call, so a list from GetExpressId needs one call for
            // each id.
            _dao.DelExpress(id);
        }

        public void InsertColumnPddDistrictId()
        {
            _dao.InsertColumnPddDistrictId();
        }

        public void InsertOrderFiled()
        {
            _dao.InsertOrderFiled();
        }

        public void InsertPddReceiverdistrictFiled()
        {
            _dao.InsertPddReceiverdistrictFiled();
        }

        public void InsertPddReceiverstreetaddressFiled()
        {
            _dao.InsertPddReceiverstreetaddressFiled();
        }

        public void InsertSFFiled()
        {
            _dao.InsertSFFiled();
        }

        /// <summary>
        /// 更改订单表中外部编码的长度
        /// </summary>
        public void UpdateOuterCodeLength()
        {
            // Changes the outer-code length through the DAO; the new size is set there.
            _dao.UpdateOuterCodeLength();
        }

        /// <summary>
        /// 更改加密数据的长度
        /// </summary>
        public void UpdateEncyptDataLength()
        {
            // Changes the encrypted-data length through the DAO; the new size is set there.
            _dao.UpdateEncyptDataLength();
        }
    }
}
