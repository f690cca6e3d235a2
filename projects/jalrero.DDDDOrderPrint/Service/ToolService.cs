/*
 * Runs database upgrade steps and refreshes shared base data for the order print tool. Most public
 * members make a single call to the IToolDao method of the same name, so the schema and data
 * changes happen in the DAO and this class only exposes them through IToolService.
 * StartUpdateBaseData is different: it starts a background thread that refreshes ship templates,
 * then their names, then template labels, and it logs failures instead of raising them.
 * GetPropertyInfoDic and CopyProperties copy values between objects whose property names match
 * ignoring case, converting each value to the destination property's type.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using System.Reflection;

using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.Common;
using jalrero.DbEntity;
using jalrero.DDDDOrderPrint.IDao;
using jalrero.DDDDOrderPrint.IService;
using jalrero.DDDDOrderPrint.Common;
using jalrero.DDDDOrderPrint.Common.TK;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Ui;
using Renrafen.ApiClient.Request.Ship;
using Renrafen.ApiClient.Response.Ship;

using TopSdk.Response;
using TopSdk.Request;
using TopSdk;
using Jalrero.OrderCommon.Common;
using System.Collections;

using jalrero.DDDDOrderPrint.DbEntity;

namespace jalrero.DDDDOrderPrint.Service
{
    public partial class ToolService : IToolService, IServiceBase
    {
        private IToolDao _dao;

        public ToolService(IToolDao dao)
        {
            _dao = dao;
        }

        /// <summary>
        /// 开始更新用户基础信息
        /// </summary>
        public void StartUpdateBaseData()
        {
            // IsBackground lets the process exit without waiting for this refresh. The caller
            // returns at once and gets no result or error from it.
            Thread thCheckVer = new Thread(UpdateBaseData);
            thCheckVer.IsBackground = true;
            thCheckVer.Start();
        }

        /// <summary>
        /// Like the other numbered update methods, this only calls the DAO method of the same name;
        /// the upgrade step itself is done there.
        /// </summary>
        public void updateBaseDate10005()
        {
            _dao.updateBaseDate10005();
        }

        public void InsertBaseData()
        {
            _dao.InsertBaseData();
        }

        private void UpdateBaseData()
        {
            try
            {
                Thread.Sleep(200);

                //更新模版信息
                this.UpdateData<ShipTemplateGetUpdateRequest, GetSysShipTemplateListResponse, SysShipTemplateDTO, Sys_shipTemplate>
                    ("sys_shipTemplate");

                // This runs between the template refresh and the label refresh. Moving it changes
                // which template data it works on.
                _dao.UpdateShipTemplateName();

                this.UpdateData<ShipTemplateLableGetUpdateRequest, GetSysShipTemplateLableListResponse, SysShipTemplateLableDTO, Sys_shipTemplateLable>
                    ("sys_shipTemplateLable");
            }
            catch (Exception exp)
            {
                // An exception in any step skips the steps after it. The exception is logged and
                // not rethrown, so nothing reaches the thread that called StartUpdateBaseData.
                Renrafen.CommonUtil.Log.WriteLog("更新快递单模版信息时出现异常", exp);
            }
            finally
            {
                // 关闭线程
                Thread.CurrentThread.Abort();
            }
        }


        /// <summary>
        /// Keys are lower-cased names, so "ShopId" is stored as "shopid" and lookups ignore case.
        /// If two properties differ only in case, the one that comes later in GetProperties order
        /// replaces the earlier one. A null type gives an empty dictionary.
        /// </summary>
        private Dictionary<string, PropertyInfo> GetPropertyInfoDic(Type type)
        {
            Dictionary<string, PropertyInfo> DicPps = new Dictionary<string, PropertyInfo>();
            if (type != null)
            {
                PropertyInfo[] pps = type.GetProperties();
                if (pps != null)
                {
                    for (int i = 0; i < pps.Length; i++)
                    {
                        DicPps[pps[i].Name.ToLower()] = pps[i];
                    }
                }
            }
            return DicPps;
        }

        /// <summary>
        /// Copies each source property whose lower-cased name is a key in desProDic onto des.
        /// Source properties with no matching key are skipped, and nothing is copied if any
        /// argument is null.
        /// </summary>
        private void CopyProperties(object source,
            PropertyInfo[] sourcePropertys,
            object des,
            Dictionary<string, PropertyInfo> desProDic)
        {
            if (source != null && des != null
                && sourcePropertys != null
                && desProDic != null)
            {
                object value = null;
                object changeValue = null;
                string name = null;
                for (int i = 0; i < sourcePropertys.Length; i++)
                {
                    name = sourcePropertys[i].Name.ToLower();
                    if (desProDic.ContainsKey(name))
                    {
                        value = sourcePropertys[i].GetValue(source, null);
                        try
                        {
                            Type desType = desProDic[name].PropertyType;
                            // Nullable targets are converted to their underlying type, so a string
                            // "12" goes into an int? property as 12, and an int 5 goes into a
                            // string property as "5". A null source value for a value-type target
                            // makes ChangeType throw InvalidCastException.
                            changeValue = Convert.ChangeType(value, Nullable.GetUnderlyingType(desType) ?? desType);
                        }
                        catch (Exception exp)
                        {
                            // A failed conversion is logged, and the destination is still set, to
                            // null, rather than left unchanged.
                            changeValue = null;
                            Renrafen.CommonUtil.Log.WriteLog("转换数据失败，" + exp.Message);
                        }
                        desProDic[name].SetValue(des, changeValue, null);
                    }
                }
            }
        }
        /// <summary>
        /// 获取流水sql
        /// </summary>
        /// <returns></returns>
        public string GetUpdateSql()
        {
            // Returns the SQL text the DAO builds; this method does not run it.
            return _dao.GetUpdateSql();
        }
        /// <summary>
        /// bill_orderdetail表增加字段来源
        /// </summary>
        public void updateBaseDate10031()
        {
            _dao.updateBaseDate10031();
        }
        /// <summary>
        /// 修改bill_orderdetail表字段类型
        /// </summary>
        public void updateBaseDate10032()
        {
            _dao.updateBaseDate10032();
        }
        /// <summary>
        /// 为bill_order表批量插入数据
        /// </summary>
        public void InsertBaseData10033()
        {
            // Forwards to the DAO's updateBaseDate10033, whose name differs from this method's.
            _dao.updateBaseDate10033();
        }

        public void UpdateSqlofbill_order_index()
        {
            _dao.UpdateSqlofbill_order_index();
        }

        /// <summary>
        /// 增加用户表中的cookie字段
        /// </summary>
        public void updateBaseDate10021()
        {
            _dao.updateBaseDate10021();
        }

        /// <summary>
        /// 启用物流回传较验功能
        /// </summary>
        public void updateBaseDate10022()
        {
            _dao.updateBaseDate10022();
        }

        /// <summary>
        /// 增加第一次回传成功后将不在监控的字段
        /// </summary>
        public void UpdateBaseDate10023()
        {
            _dao.UpdateBaseDate10023();
        }

        /// <summary>
        /// 设置京东自定义打印编号
        /// </summary>
        public void InsertPrintNo()
        {
            _dao.InsertPrintNo();
        }
        /// <summary>
        /// 设置京东自定义打印下载时间
        /// </summary>
        public void InsertDownloadTime()
        {
            _dao.InsertDownloadTime();
        }
        /// <summary>
        /// 新增列配置
        /// </summary>
        public void InsertColumnProperty()
        {
            _dao.InsertColumnProperty();
        }
        /// <summary>
        /// 新增列配置京东自定义发货批次号
        /// </summary>
        public void InsertColumnPrintBatchTime()
        {
            _dao.InsertColumnPrintBatchTime();
        }

        public void InsertColumnPrintPageIndex()
        {
            _dao.InsertColumnPrintPageIndex();
        }
        /// <summary>
        /// 新增字段
        /// </summary>
        public void InsertField()
        {
            _dao.InsertField();
        }

        public void CreateJDTable()
        {
            _dao.CreateJDTable();
        }

        public void DefaultNums()
        {
            _dao.DefaultNums();
        }

        public void DeleteUserConfigBySection()
        {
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

        public void CreateRefundOrder()
        {
            _dao.CreateRefundOrder();
        }

        /// <summary>
        /// Returns the DAO's express records, each with an id that DelExpress accepts.
        /// </summary>
        public IList<Bill_Express> GetExpressId()
        {
            return _dao.GetExpressId();
        }

        public void DelExpress(int id)
        {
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

        public void UpdateOuterCodeLength()
        {
            _dao.UpdateOuterCodeLength();
        }

        public void UpdateEncyptDataLength()
        {
            _dao.UpdateEncyptDataLength();
        }


        public void InsertControlStateFiled()
        {
            _dao.InsertControlStateFiled();
        }

        public void InsertControlStateColumn()
        {
            _dao.InsertControlStateColumn();
        }


        /// <summary>
        /// Returns the logistics-number count records, each with an id that DelLogisticsNoCount
        /// accepts.
        /// </summary>
        public IList<Bill_LogisticsNoCount> GetLogisticsNoCountIds()
        {
            return _dao.GetLogisticsNoCountIds();
        }

        public void DelLogisticsNoCount(int id)
        {
            _dao.DelLogisticsNoCount(id);
        }

        public void UpdateTwodimensioncodeLength()
        {
            _dao.UpdateTwodimensioncodeLength();
        }

        public void InsertSFRemarkColumn()
        {
            _dao.InsertSFRemarkColumn();
        }        

        public void CreateMaskShop()
        {
            _dao.CreateMaskShop();
        }

        public void InsertDDShopColumn()
        {
            _dao.InsertDDShopColumn();
        }

        public void UpdateOrderCodeName()
        {
            _dao.UpdateOrderCodeName();
        }

        /// <summary>
        /// Like the members above, this calls the DAO directly. No order between these upgrade
        /// calls is enforced here, so the caller sets it.
        /// </summary>
        public void UpdataBill_column()
        {
            _dao.UpdataBill_column();
        }
    }
}
