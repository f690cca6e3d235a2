// BackUpOrderDataPresenter: no part of this tool holds it; written after the Meituan order tool's BackUpOrderDataPresenter (projects/jalrero.MTOrderPrint/Presenter/BackUpOrderDataPresenter.cs), in this tool's namespace. The file of moved orders is named for this tool (the Meituan copy names it 拼多多订单迁移表).
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IService;
using jalrero.AliC2MOrderPrint.View;
using Renrafen.ToolBox.Common;
using static Renrafen.ToolBox.Tool.ToolServer;
using System.IO;
using System.Reflection;
using System.Data;
using System;
using jalrero.AliC2MOrderPrint.IPresenter;

namespace jalrero.AliC2MOrderPrint.Presenter
{
    /// <summary>
    /// Presenter that exports orders older than a chosen number of days to spreadsheet files in
    /// batches, then deletes them.
    /// </summary>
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

        public IList<Bill_order> Start()
        {
            View.InitcmbTime(this.cmbTimeBeanList());
            View.InitOutTime(this.cmbOutTimeBeanList());
            View.InitView();
            View.ShowDialog();
            // Always returns null; the work happens inside the modal dialog.
            return null;
        }

        /// <summary>
        /// Day choices shown in the time combo box; Name and Value are the same text.
        /// </summary>
        private IList<Bean> cmbTimeBeanList()
        {
            IList<Bean> returnValue = new List<Bean>();
            returnValue.Add(new Bean() { Name = "3", Value = "3" });
            returnValue.Add(new Bean() { Name = "5", Value = "5" });
            returnValue.Add(new Bean() { Name = "7", Value = "7" });
            returnValue.Add(new Bean() { Name = "15", Value = "15" });
            returnValue.Add(new Bean() { Name = "30", Value = "30" });
            return returnValue;
        }

        /// <summary>
        /// Day choices for the cutoff age; 60 is also the fallback when no value is configured.
        /// </summary>
        private IList<Bean> cmbOutTimeBeanList()
        {
            IList<Bean> returnValue = new List<Bean>();
            returnValue.Add(new Bean() { Name = "3", Value = "3" });
            returnValue.Add(new Bean() { Name = "7", Value = "7" });
            returnValue.Add(new Bean() { Name = "15", Value = "15" });
            returnValue.Add(new Bean() { Name = "30", Value = "30" });
            returnValue.Add(new Bean() { Name = "45", Value = "45" });
            returnValue.Add(new Bean() { Name = "60", Value = "60" });
            returnValue.Add(new Bean() { Name = "90", Value = "90" });

            return returnValue;

        }

        public string BackUpOrderData()
        {
            string outTime = ConfigData.GetUserConfig("AppConfig", "DataBackUpDate", "PDDDataBackUpOutTime", "");
            string path = ConfigData.GetUserConfig("AppConfig", "DataBackUpDate", "PDDDataBackUpPath", "");
            if (string.IsNullOrEmpty(outTime))
            {
                // With no configured age, orders older than 60 days are archived.
                outTime = "60";              
            }
        
            if (string.IsNullOrEmpty(path))
            {
                // Default target is the "DB" folder under the application directory, which always
                // ends in a backslash.
                path = path = this.CurrentDomainDirectory + "DB";
            }
            int outDay = DataConvert.ToInt(outTime);
            string recordTime;
            // Cutoff timestamp: with outDay 60, run at 2:00 on day D, rows recorded before day
            // D-60 at 2:00 qualify.
            recordTime = DateTime.Now.AddDays((int)(0 - outDay)).ToString("yyyy-MM-dd HH:mm:ss");
            int totalCount = _service.GetBackUpOrderDataTotalCount(recordTime);
            string message = string.Empty;
            
            int backUpCountPer = 10000;
            // Batch count is rounded up: 25,000 rows at 10,000 per batch gives 2 full batches plus
            // 1 partial, so 3.
            int backUpCount = totalCount/backUpCountPer;
            if (totalCount%backUpCountPer > 0){backUpCount++;}
            if(backUpCount > 0)
            {
                for(int i = 1;i <= backUpCount;i++)
                {
                    // Every pass asks for page 1 because the previous page was deleted after its
                    // export; the next matching rows move to the front.
                    DataTable dataTable = _service.GetBackUpOrderData(recordTime,1,backUpCountPer);
                    if (dataTable != null)
                    {
                        // The file name carries a second-resolution timestamp and the row count,
                        // so two batches written in the same second with equal counts produce the
                        // same name.
                        string fileName = path + "\\" + DateTime.Now.ToString("yyyyMMddHHmmss") + "淘工厂订单迁移表(数量" + dataTable.Rows.Count + ").xls";
                        message = View.Export(dataTable, fileName);
                        if (!string.IsNullOrEmpty(message))
                        {
                            // An export failure stops the loop before the delete, so rows are
                            // never removed without their file having been written.
                            break;
                        }
                        else
                        {
                            //删除表数据
                            try
                            {
                                _service.DeleteOrders(recordTime,1,backUpCountPer);
                            }
                            catch (Exception ex)
                            {
                                Log.WriteLog(string.Format("数据迁移出错，删除数据失败，{0}",ex.Message));
                                // A delete failure is logged and returned, but the loop goes on;
                                // the next pass then reads and exports the undeleted rows again.
                                message =  string.Format("数据迁移出错，删除数据失败，{0}",  ex.Message);
                            }
                        }  
                    }
                }
            }
            return message;
        }

        /// <summary>
        /// 主应用程序所在的目录。
        /// </summary>
        private string CurrentDomainDirectory
        {
            get
            {
                // Directory of the executing assembly's first module, which is not necessarily the
                // process working directory.
                string text = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
                if (!text.EndsWith(@"\"))
                {
                    text = text + @"\";
                }
                return text;
            }
        }

        #region IDisposable Members
        public void Dispose()
        {
            if (_view != null)
            {
                // The presenter link is cut before disposing so the view holds no reference back
                // to this presenter.
                _view.Presenter = null;
                _view.Dispose();
                _view = null;
            }
        }
        #endregion
    }
}
