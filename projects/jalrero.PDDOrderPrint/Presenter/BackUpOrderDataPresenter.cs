/*
 * Moves old orders out of the database into spreadsheet files and manages the dialog that
 * configures this. Start fills the dialog's two day-count dropdowns and shows it modally.
 * BackUpOrderData reads the retention days and target folder from user config and computes a
 * cutoff timestamp. It then repeatedly exports the oldest 5000 matching orders to an .xls file and
 * deletes them. The view is created lazily and linked back to this presenter; Dispose breaks that
 * link so a later View read builds a new form.
 */
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.IPresenter;
using jalrero.PDDOrderPrint.IService;
using jalrero.PDDOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using static Renrafen.ToolBox.Tool.ToolServer;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Reflection;

namespace jalrero.PDDOrderPrint.Presenter
{
    public class BackUpOrderDataPresenter : IBackUpOrderDataPresenter
    {
        /// <summary>
        /// Created by the View getter and released by Dispose.
        /// </summary>
        private BackUpOrderDataView _view;
        /// <summary>
        /// Injected by the constructor; every count, fetch and delete in BackUpOrderData goes
        /// through it.
        /// </summary>
        private IBackUpOrderDataService _service;

        public BackUpOrderDataPresenter(IBackUpOrderDataService service)
        {
            _service = service;
        }

        public BackUpOrderDataView View
        {
            get
            {
                // The presenter is assigned only when the form is created, so a form set up
                // elsewhere would not be linked back.
                if (_view == null)
                {
                    _view = new BackUpOrderDataView();
                    _view.Presenter = this;
                }
                return _view;
            }
        }

        /// <summary>
        /// The dropdowns must be filled before InitView and ShowDialog. The method always returns
        /// null; any backup runs from the dialog calling BackUpOrderData.
        /// </summary>
        public IList<Bill_order> Start()
        {
            View.InitcmbTime(cmbTimeBeanList());
            View.InitOutTime(cmbOutTimeBeanList());
            View.InitView();
            View.ShowDialog();
            return null;
        }

        /// <summary>
        /// Day choices 3, 5, 7, 15 and 30, each with the same text for Name and Value.
        /// </summary>
        private IList<Bean> cmbTimeBeanList()
        {
            List<Bean> cmbTimeBean = new List<Bean>();
            Bean bean1 = new Bean();
            bean1.Name = "3";
            bean1.Value = "3";
            cmbTimeBean.Add(bean1);

            Bean bean2 = new Bean();
            bean2.Name = "5";
            bean2.Value = "5";
            cmbTimeBean.Add(bean2);

            Bean bean3 = new Bean();
            bean3.Name = "7";
            bean3.Value = "7";
            cmbTimeBean.Add(bean3);

            Bean bean4 = new Bean();
            bean4.Name = "15";
            bean4.Value = "15";
            cmbTimeBean.Add(bean4);

            Bean bean5 = new Bean();
            bean5.Name = "30";
            bean5.Value = "30";
            cmbTimeBean.Add(bean5);
            return cmbTimeBean;
        }

        /// <summary>
        /// Retention choices 3, 7, 15, 30, 45, 60 and 90 days, in ascending order, with Name and
        /// Value equal.
        /// </summary>
        private IList<Bean> cmbOutTimeBeanList()
        {
            List<Bean> cmbTimeBean = new List<Bean>();
            Bean bean1 = new Bean();
            bean1.Name = "3";
            bean1.Value = "3";
            cmbTimeBean.Add(bean1);

            Bean bean2 = new Bean();
            bean2.Name = "7";
            bean2.Value = "7";
            cmbTimeBean.Add(bean2);

            Bean bean3 = new Bean();
            bean3.Name = "15";
            bean3.Value = "15";
            cmbTimeBean.Add(bean3);

            Bean bean5 = new Bean();
            bean5.Name = "30";
            bean5.Value = "30";
            cmbTimeBean.Add(bean5);

            Bean bean6 = new Bean();
            bean6.Name = "45";
            bean6.Value = "45";
            cmbTimeBean.Add(bean6);

            Bean bean7 = new Bean();
            bean7.Name = "60";
            bean7.Value = "60";
            cmbTimeBean.Add(bean7);

            Bean bean4 = new Bean();
            bean4.Name = "90";
            bean4.Value = "90";
            cmbTimeBean.Add(bean4);
            return cmbTimeBean;
        }

        /// <summary>
        /// Returns an empty string on success, or the first error from export or deletion;
        /// processing stops at the first such error.
        /// </summary>
        public string BackUpOrderData()
        {
            string dataBackUpOutTime = ToolServer.ConfigData.GetUserConfig("AppConfig", "DataBackUpDate", "PDDDataBackUpOutTime", "");
            string dataBackUpPath = ToolServer.ConfigData.GetUserConfig("AppConfig", "DataBackUpDate", "PDDDataBackUpPath", "");
            // An empty setting falls back to 60 days, which matches the last-but-one dropdown
            // choice.
            if (string.IsNullOrEmpty(dataBackUpOutTime))
                dataBackUpOutTime = "60";
            // The default folder is "DB" beside the running assembly; CurrentDomainDirectory
            // already ends in a backslash.
            if (string.IsNullOrEmpty(dataBackUpPath))
                dataBackUpPath = dataBackUpPath = CurrentDomainDirectory + "DB";
            int _dataBackUpOutTime = DataConvert.ToInt(dataBackUpOutTime);
            // Example: with "60", the cutoff is the current time minus 60 days, formatted as
            // "yyyy-MM-dd HH:mm:ss" before being passed to the service.
            string deadLineTime = DateTime.Now.AddDays(-_dataBackUpOutTime).ToString("yyyy-MM-dd HH:mm:ss");//截止日期
            int totalCount = _service.GetBackUpOrderDataTotalCount(deadLineTime);
            string error = string.Empty;
            
            // Ceiling division into pages of 5000. For example, 12001 orders gives 12001 / 5000 =
            // 2, the remainder 2001 adds one, so there are 3 passes; 0 orders skips everything.
            int totalPage = totalCount / 5000;
            if (totalCount % 5000 > 0)totalPage++;
            if (totalPage > 0)
            {
                try
                {
                    //循环遍历，每5000条备份一次
                    for (int i = 1; i <= totalPage; i++)
                    {
                        // Always asks for page 1, because each successful pass deletes those rows,
                        // so page 1 then holds the next batch still older than the cutoff.
                        DataTable orderTable = _service.GetBackUpOrderData(deadLineTime, 1, 5000);
                        if (orderTable != null)
                        {
                            // The timestamp to the second plus the row count form the file name,
                            // so separate passes normally produce distinct files.
                            string fileName = dataBackUpPath + "\\" + DateTime.Now.ToString("yyyyMMddHHmmss") + "拼多多订单迁移表(数量" + orderTable.Rows.Count.ToString() + ").xls";
                            // The view does the writing and reports failure as a non-empty string;
                            // the rows are deleted only after a successful export.
                            error = View.Export(orderTable, fileName);
                            if (!string.IsNullOrEmpty(error))
                                break;
                            else
                            {
                                try
                                {
                                    // Deletes the same first 5000 rows just exported, using the
                                    // same cutoff.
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
                    }
                }
                catch (Exception ex)
                {
                    // A failure while fetching or exporting is only logged here; the returned
                    // string keeps whatever value it had before.
                    Log.WriteLog("数据迁移出错!" + ex.Message);
                }
            }
            return error;
        }

        private string CurrentDomainDirectory
        {
            get
            {
                // Uses the folder of the executing assembly's first module rather than the process
                // working directory.
                string currentDomainDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
                if (!currentDomainDirectory.EndsWith("\\")) currentDomainDirectory += "\\";
                return currentDomainDirectory;
            }
        }

        #region IPresenterBase 成员

        /// <summary>
        /// Detaches and disposes the form, then clears the field so a later View read creates a
        /// fresh one.
        /// </summary>
        public void Dispose()
        {
            if (_view != null)
            {
                _view.Presenter = null;
                _view.Dispose();
                _view = null;
            }
        }

        #endregion
    }
}
