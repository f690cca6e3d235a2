// BackUpOrderDataPresenter: this tool's copy of the JD tool's (projects/jalrero.JdOrderPrint/Presenter/BackUpOrderDataPresenter.cs), the list's right-click 订单数据迁移 (the dialog)
// and the list's periodic migration: the shipped orders older than the chosen age are written, 5000 a file, to Excel files in the chosen folder and then removed,
// with this tool's settings (DataBackUpDate: ZYDataBackUpOutTime, ZYDataBackUpPath) (no part of this tool holds it).
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using jalrero.WeldeNo.IPresenter;
using jalrero.WeldeNo.IService;
using jalrero.WeldeNo.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.WeldeNo.Presenter
{
    public class BackUpOrderDataPresenter : IBackUpOrderDataPresenter
    {
        private BackUpOrderDataView _view;
        private IBackUpOrderDataService _service;

        public BackUpOrderDataPresenter(IBackUpOrderDataService service)
        {
            _service = service;
        }

        public BackUpOrderDataView View
        {
            get
            {
                if (_view == null)
                {
                    _view = new BackUpOrderDataView();
                    _view.Presenter = this;
                }
                return _view;
            }
        }

        public void Start()
        {
            View.InitcmbTime(cmbTimeBeanList());
            View.InitOutTime(cmbOutTimeBeanList());
            View.InitView();
            View.ShowDialog();
        }

        /// <summary>
        /// 每隔几天迁移一次：3、5、7、15、30天
        /// </summary>
        private IList<Bean> cmbTimeBeanList()
        {
            List<Bean> list = new List<Bean>();
            foreach (string day in new[] { "3", "5", "7", "15", "30" })
            {
                list.Add(new Bean { Name = day, Value = day });
            }
            return list;
        }

        /// <summary>
        /// 迁移多少天前的订单：3至90天
        /// </summary>
        private IList<Bean> cmbOutTimeBeanList()
        {
            List<Bean> list = new List<Bean>();
            foreach (string day in new[] { "3", "7", "15", "30", "45", "60", "90" })
            {
                list.Add(new Bean { Name = day, Value = day });
            }
            return list;
        }

        /// <summary>
        /// 迁移：成功返回空串，否则返回出错原因
        /// </summary>
        public string BackUpOrderData()
        {
            string dataBackUpOutTime = ToolServer.ConfigData.GetUserConfig("AppConfig", "DataBackUpDate", "ZYDataBackUpOutTime", "");
            string dataBackUpPath = ToolServer.ConfigData.GetUserConfig("AppConfig", "DataBackUpDate", "ZYDataBackUpPath", "");
            if (string.IsNullOrEmpty(dataBackUpOutTime))
                dataBackUpOutTime = "60";
            if (string.IsNullOrEmpty(dataBackUpPath))
                dataBackUpPath = CurrentDomainDirectory + "DB";
            string deadLineTime = DateTime.Now.AddDays(-DataConvert.ToInt(dataBackUpOutTime)).ToString("yyyy-MM-dd HH:mm:ss");//截止日期
            int totalCount = _service.GetBackUpOrderDataTotalCount(deadLineTime);
            string error = string.Empty;
            int totalPage = totalCount / 5000;
            if (totalCount % 5000 > 0) totalPage++;
            try
            {
                //循环遍历，每5000条备份一次
                for (int i = 1; i <= totalPage; i++)
                {
                    DataTable orderTable = _service.GetBackUpOrderData(deadLineTime, 1, 5000);
                    if (orderTable == null)
                    {
                        continue;
                    }
                    string fileName = dataBackUpPath + "\\" + DateTime.Now.ToString("yyyyMMddHHmmss") + "自由订单迁移表(数量" + orderTable.Rows.Count + ").xls";
                    error = View.Export(orderTable, fileName);
                    if (!string.IsNullOrEmpty(error))
                        break;
                    try
                    {
                        _service.DeleteOrders(deadLineTime, 1, 5000);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog("数据迁移出错，删除数据失败，" + ex.Message);
                        error = "数据迁移出错，删除数据失败，" + ex.Message;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("数据迁移出错!" + ex.Message);
            }
            return error;
        }

        private string CurrentDomainDirectory
        {
            get
            {
                string currentDomainDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
                if (!currentDomainDirectory.EndsWith("\\")) currentDomainDirectory += "\\";
                return currentDomainDirectory;
            }
        }

        public void Dispose()
        {
            if (_view != null)
            {
                _view.Presenter = null;
                _view.Dispose();
                _view = null;
            }
        }
    }
}
