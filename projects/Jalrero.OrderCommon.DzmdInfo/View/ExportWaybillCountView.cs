/*
 * Exports a list of waybill usage records to an .xls workbook from a small dialog. The caller
 * fills wayBillCountList, and the user picks a target path with the browse button. The export
 * button then turns the records into a string-typed DataTable, using display names for the
 * platform and operation codes. A background thread renders that table with NPOI into memory,
 * writes it to disk and reports progress through SetTextMessage, which marshals each update to the
 * UI thread. The table in _resultDt is shared by the click handler, the worker and the progress
 * handler, so it must be built before the thread starts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Jalrero.OrderCommon.Common.DbEntity;
using DevExpress.XtraEditors;
using NPOI.HPSF;
using NPOI.HSSF.UserModel;
using NPOI.SS.Util;
using NPOI.SS.UserModel;
using HorizontalAlignment = NPOI.SS.UserModel.HorizontalAlignment;
using Renrafen.ToolBox.Tool;

namespace Jalrero.OrderCommon.DzmdInfo.View
{
	public class ExportWaybillCountView : XtraForm
	{
		/// <summary>
		/// Set by the export click before the worker starts. The worker renders it, and
		/// SetTextMessage compares progress values against its row count to detect completion.
		/// </summary>
		private DataTable _resultDt;

		private IContainer components;

		private LabelControl lblFileLocation;

		private TextEdit txtExcelPath;

		private SimpleButton btnSelect;

		private SimpleButton btnExport;

		private SimpleButton btnCancel;

		private ProgressBar exportProgressBar;

		private Label lblMessage;

		/// <summary>
		/// Records to export. The caller must fill this before the user clicks export, because the
		/// table is built from it at that moment.
		/// </summary>
		public IList<Bill_waybillCount> wayBillCountList = new List<Bill_waybillCount>();

		public ExportWaybillCountView()
		{
            this.InitializeComponent();
			base.Icon = ToolServer.ToolBoxIcon;
		}

		private void btnSelect_Click(object sender, EventArgs e)
		{
			SaveFileDialog saveFileDialog = new SaveFileDialog();
			// Appends .xls when the user types a name without an extension. The path box changes
			// only when the dialog returns OK.
			saveFileDialog.AddExtension = true;
			saveFileDialog.Filter = "Excel文件(*.xls)|*.xls";
			if (saveFileDialog.ShowDialog() == DialogResult.OK)
			{
                this.txtExcelPath.Text = saveFileDialog.FileName;
			}
		}

		/// <summary>
		/// Runs on the worker thread during export, so it re-enters itself through Invoke to touch
		/// the controls on the UI thread. A value past the row count, sent once the file is saved,
		/// is treated as completion: it shows the success box and closes the form.
		/// </summary>
		private void SetTextMessage(int currentIndex, string info)
		{
			// Progress from the worker can arrive after the form is closed, so a disposed form is
			// left alone.
			if (base.IsDisposed)
			{
				return;
			}
			if (base.InvokeRequired)
			{
				UpdateProgressBar method = new UpdateProgressBar(this.SetTextMessage);
				try
				{
					// Invoke blocks the worker until the UI thread has applied the update. An
					// InvalidOperationException, as thrown when the form no longer has a window
					// handle, just drops the update.
					base.Invoke(method, new object[] { currentIndex, info });
				}
				catch (InvalidOperationException)
				{
				}
				return;
			}
			this.lblMessage.Text = info;
			// The completion value is one past Maximum, so it is clamped. With 3 rows the bar goes
			// 1, 2, 3, and the final 4 also shows as 3.
			this.exportProgressBar.Value = Math.Min(currentIndex, this.exportProgressBar.Maximum);
			// With an empty table the worker's only call passes 1, and 1 > 0 shows completion at
			// once.
			if (currentIndex > this._resultDt.Rows.Count)
			{
				this.lblMessage.Text = "导出完成";
				XtraMessageBox.Show("导出成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				base.Close();
			}
		}

		/// <summary>
		/// Turns wayBillCountList into one row per record. All seven columns are declared by name
		/// only, so they are string-typed and the Excel writer stores every value as text,
		/// including the operation time. The order of the columns here is their order in the sheet.
		/// </summary>
		private DataTable GetExportOrderTable()
		{
			DataTable dataTable = new DataTable();
			dataTable.Columns.Add("订单编号");
			dataTable.Columns.Add("电子面单号");
			dataTable.Columns.Add("快递公司");
			dataTable.Columns.Add("操作平台");
			dataTable.Columns.Add("操作方式");
			dataTable.Columns.Add("操作时间");
			dataTable.Columns.Add("来源");
			foreach (Bill_waybillCount current in this.wayBillCountList)
			{
				DataRow dataRow = dataTable.NewRow();
				// Each column is matched by name to pick the record field that fills it. Platform
				// and operation codes go through the lookup methods below.
				foreach (DataColumn dataColumn in dataTable.Columns)
				{
					string columnName;
					if ((columnName = dataColumn.ColumnName) != null)
					{
						if (!(columnName == "订单编号"))
						{
							if (!(columnName == "电子面单号"))
							{
								if (!(columnName == "快递公司"))
								{
									if (!(columnName == "操作平台"))
									{
										if (!(columnName == "操作方式"))
										{
											if (!(columnName == "操作时间"))
											{
												if (columnName == "来源")
												{
													dataRow["来源"] = current.SourceFrom;
												}
											}
											else
											{
												dataRow["操作时间"] = current.OperationTime;
											}
										}
										else
										{
											dataRow["操作方式"] = this.GetOperationType(current.OperationType);
										}
									}
									else
									{
										dataRow["操作平台"] = this.GetSysName(current.SysId);
									}
								}
								else
								{
									dataRow["快递公司"] = current.ShipCompanyName;
								}
							}
							else
							{
								// The stored number carries a "jalrero" marker that is removed
								// for display.
								dataRow["电子面单号"] = current.LogiscticsNo.Replace("jalrero", "");
							}
						}
						else
						{
							dataRow["订单编号"] = current.OrderCode;
						}
					}
				}
				dataTable.Rows.Add(dataRow);
			}
			return dataTable;
		}

		/// <summary>
		/// Maps a platform id to its print-source display name. Any id not listed here, including
		/// negative ones, yields an empty string.
		/// </summary>
		public string GetSysName(int sysId)
		{
			string result = string.Empty;
			if (sysId == 26)
			{
				result = "拼多多打印";
			}
			else
			{
				if (sysId == 7)
				{
					result = "阿里巴巴打印";
				}
				else
				{
					if (sysId == 5)
					{
						result = "亚马逊打印";
					}
					else
					{
						if (sysId == 11)
						{
							result = "分销采购打印";
						}
						else
						{
							if (sysId == 13)
							{
								result = "当当打印";
							}
							else
							{
								if (sysId == 31)
								{
									result = "FCC打印";
								}
								else
								{
									if (sysId == 9)
									{
										result = "京东打印";
									}
									else
									{
										if (sysId == 32)
										{
											result = "萌店打印";
										}
										else
										{
											if (sysId == 20)
											{
												result = "蘑菇街打印";
											}
											else
											{
												if (sysId == 15)
												{
													result = "美丽说打印";
												}
												else
												{
													if (sysId == 1)
													{
														result = "淘宝打印";
													}
													else
													{
														if (sysId == 12)
														{
															result = "苏宁打印";
														}
														else
														{
															if (sysId == 19)
															{
																result = "唯品会打印";
															}
															else
															{
																if (sysId == 18)
																{
																	result = "微店打印";
																}
																else
																{
																	if (sysId == 28)
																	{
																		result = "微盟打印";
																	}
																	else
																	{
																		if (sysId == 10)
																		{
																			result = "一号店打印";
																		}
																		else
																		{
																			if (sysId == 22)
																			{
																				result = "有赞打印";
																			}
																			else
																			{
																				if (sysId == 21)
																				{
																					result = "折800打印";
																				}
																				else
																				{
																					if (sysId == 0)
																					{
																						result = "自由打印";
																					}
																				}
																			}
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Only codes 1 and 2 have names; every other code yields an empty string.
		/// </summary>
		public string GetOperationType(int type)
		{
			string result = string.Empty;
			if (type == 1)
			{
				result = "单号获取";
			}
			else
			{
				if (type == 2)
				{
					result = "单号回收";
				}
			}
			return result;
		}

		private void btnExport_Click(object sender, EventArgs e)
		{
			if (string.IsNullOrEmpty(this.txtExcelPath.Text))
			{
				XtraMessageBox.Show("请选择导出的文件！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			else
			{
				// Built on the UI thread so the worker only reads it. The bar's maximum equals the
				// row count, which matches the per-row progress values sent during rendering.
				this._resultDt = this.GetExportOrderTable();
				this.exportProgressBar.Maximum = this._resultDt.Rows.Count;
				this.exportProgressBar.Minimum = 0;
				if (this._resultDt == null || this._resultDt.Columns.Count == 0)
				{
					XtraMessageBox.Show("请选择导出Excel表数据项！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
				else
				{
					// Rendering and file writing run on a separate thread, so the dialog can
					// repaint the progress while they run.
					new Thread(new ThreadStart(this.Export)).Start();
				}
			}
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			// Marks the dialog as cancelled for a caller that shows it modally.
			base.DialogResult = DialogResult.Cancel;
			base.Close();
		}

		/// <summary>
		/// Runs on the worker thread. The workbook is fully rendered in memory before the file is
		/// opened. FileMode.Create replaces any existing file at the chosen path.
		/// </summary>
		private void Export()
		{
			string text = this.txtExcelPath.Text;
			using (MemoryStream memoryStream = this.Export(this._resultDt, "电子面单号使用统计"))
			{
				try
				{
					using (FileStream fileStream = new FileStream(text, FileMode.Create, FileAccess.Write))
					{
						byte[] array = memoryStream.ToArray();
						fileStream.Write(array, 0, array.Length);
						fileStream.Flush();
					}
					// Count + 1 is the completion signal SetTextMessage looks for, and it is sent
					// only after the file has been written.
					this.SetTextMessage(this._resultDt.Rows.Count + 1, "导出完成");
				}
				catch (Exception ex)
				{
					// On failure the form stays open and no completion signal is sent.
					MessageBox.Show(ex.Message, "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
		}

		/// <summary>
		/// Renders dtSource in two passes: the first measures every column's widest value, the
		/// second writes the rows. Each sheet gets a merged title in row 0, a bold header in row 1
		/// and data from row 2 on. When a sheet reaches row 65535, a new sheet is started with the
		/// same title and header.
		/// </summary>
		private MemoryStream Export(DataTable dtSource, string strHeaderText)
		{
			HSSFWorkbook hSSFWorkbook = new HSSFWorkbook();
			HSSFSheet hSSFSheet = (HSSFSheet)hSSFWorkbook.CreateSheet();
			// The document properties are fixed text, the same for every export; only the creation
			// time varies.
			DocumentSummaryInformation docSummaryInfo = PropertySetFactory.CreateDocumentSummaryInformation();
			docSummaryInfo.Company = "NPOI";
			hSSFWorkbook.DocumentSummaryInformation = docSummaryInfo;
			SummaryInformation summaryInfo = PropertySetFactory.CreateSummaryInformation();
			summaryInfo.Author = "文件作者信息";
			summaryInfo.ApplicationName = "创建程序信息";
			summaryInfo.LastAuthor = "最后保存者信息";
			summaryInfo.Comments = "作者信息";
			summaryInfo.Title = "标题信息";
			summaryInfo.Subject = "主题信息";
			summaryInfo.CreateDateTime = new DateTime?(DateTime.Now);
			hSSFWorkbook.SummaryInformation = summaryInfo;
			HSSFCellStyle hSSFCellStyle = (HSSFCellStyle)hSSFWorkbook.CreateCellStyle();
			HSSFDataFormat hSSFDataFormat = (HSSFDataFormat)hSSFWorkbook.CreateDataFormat();
			// Date style, applied only to DateTime-typed cells.
			hSSFCellStyle.DataFormat = hSSFDataFormat.GetFormat("yyyy-mm-dd");
			int[] columnWidths = new int[dtSource.Columns.Count];
			foreach (DataColumn dataColumn in dtSource.Columns)
			{
				// Widths are measured in code page 936 bytes, where a Chinese character takes two
				// bytes and an ASCII character one. A header of four Chinese characters measures
				// 8.
				columnWidths[dataColumn.Ordinal] = Encoding.GetEncoding(936).GetBytes(dataColumn.ColumnName.ToString()).Length;
			}
			for (int i = 0; i < dtSource.Rows.Count; i++)
			{
				for (int j = 0; j < dtSource.Columns.Count; j++)
				{
					int length = Encoding.GetEncoding(936).GetBytes(dtSource.Rows[i][j].ToString()).Length;
					if (length > columnWidths[j])
					{
						columnWidths[j] = length;
					}
				}
			}
			// Next row to write on the current sheet; 0 means no title or header has been written
			// yet.
			int rowIndex = 0;
			foreach (DataRow dataRow in dtSource.Rows)
			{
                this.SetTextMessage(dtSource.Rows.IndexOf(dataRow) + 1, "正在导出第" + (dtSource.Rows.IndexOf(dataRow) + 1) + "条,还剩" + (dtSource.Rows.Count - dtSource.Rows.IndexOf(dataRow) - 1) + "条");
				// Rows 0 and 1 hold the title and header, so a sheet holds 65533 data rows (rows 2
				// through 65534) before rolling over. With no data rows, no title or header is
				// written at all.
				if (rowIndex == 65535 || rowIndex == 0)
				{
					if (rowIndex != 0)
					{
						hSSFSheet = (HSSFSheet)hSSFWorkbook.CreateSheet();
					}
					HSSFRow hSSFRow = (HSSFRow)hSSFSheet.CreateRow(0);
					hSSFRow.HeightInPoints = 25f;
					hSSFRow.CreateCell(0).SetCellValue(strHeaderText);
					HSSFCellStyle hSSFCellStyle2 = (HSSFCellStyle)hSSFWorkbook.CreateCellStyle();
					hSSFCellStyle2.Alignment = HorizontalAlignment.Center;
					HSSFFont hSSFFont = (HSSFFont)hSSFWorkbook.CreateFont();
					hSSFFont.FontHeightInPoints = 20;
					hSSFFont.Boldweight = 700;
					hSSFCellStyle2.SetFont(hSSFFont);
					hSSFRow.GetCell(0).CellStyle = hSSFCellStyle2;
					// The title cell spans every column; with a single column the range is one
					// cell.
					hSSFSheet.AddMergedRegion(new CellRangeAddress(0, 0, 0, dtSource.Columns.Count - 1));
					HSSFRow hSSFRow2 = (HSSFRow)hSSFSheet.CreateRow(1);
					HSSFCellStyle hSSFCellStyle3 = (HSSFCellStyle)hSSFWorkbook.CreateCellStyle();
					hSSFCellStyle3.Alignment = HorizontalAlignment.Center;
					HSSFFont hSSFFont2 = (HSSFFont)hSSFWorkbook.CreateFont();
					hSSFFont2.FontHeightInPoints = 10;
					hSSFFont2.Boldweight = 700;
					hSSFCellStyle3.SetFont(hSSFFont2);
					foreach (DataColumn dataColumn2 in dtSource.Columns)
					{
						hSSFRow2.CreateCell(dataColumn2.Ordinal).SetCellValue(dataColumn2.ColumnName);
						hSSFRow2.GetCell(dataColumn2.Ordinal).CellStyle = hSSFCellStyle3;
                        // NPOI column widths are in 1/256 of a character, so a measured width of 8
                        // becomes (8 + 1) * 256 = 2304, leaving one character of padding.
                        hSSFSheet.SetColumnWidth(dataColumn2.Ordinal, (columnWidths[dataColumn2.Ordinal] + 1) * 256);
					}
					rowIndex = 2;
				}
				HSSFRow hSSFRow3 = (HSSFRow)hSSFSheet.CreateRow(rowIndex);
				foreach (DataColumn dataColumn3 in dtSource.Columns)
				{
					HSSFCell hSSFCell = (HSSFCell)hSSFRow3.CreateCell(dataColumn3.Ordinal);
					string text = dataRow[dataColumn3].ToString();
					string dataType;
					// The cell type follows the column's DataType. A failed parse leaves the
					// default value (DateTime.MinValue, false or 0) instead of stopping the
					// export.
					switch (dataType = dataColumn3.DataType.ToString())
					{
					case "System.String":
						hSSFCell.SetCellValue(text);
						continue;
					case "System.DateTime":
					{
							DateTime dateValue;
							DateTime.TryParse(text, out dateValue);
							hSSFCell.SetCellValue(dateValue);
							hSSFCell.CellStyle = hSSFCellStyle;
							continue;
					}
					case "System.Boolean":
					{
							bool value;
							bool.TryParse(text, out value);
							hSSFCell.SetCellValue(value);
							continue;
					}
					case "System.Int16":
					case "System.Int32":
					case "System.Int64":
					case "System.Byte":
					{
							int intValue = 0;
							int.TryParse(text, out intValue);
							hSSFCell.SetCellValue((double)intValue);
							continue;
					}
					case "System.Decimal":
					case "System.Double":
					{
							double doubleValue = 0.0;
							double.TryParse(text, out doubleValue);
							hSSFCell.SetCellValue(doubleValue);
							continue;
					}
					case "System.DBNull":
						hSSFCell.SetCellValue("");
						continue;
					}
					// Types not listed above are written as empty strings.
					hSSFCell.SetCellValue("");
				}
				rowIndex++;
			}
			MemoryStream result;
			// The workbook is written into the stream and rewound, and the caller reads it with
			// ToArray.
			using (MemoryStream memoryStream = new MemoryStream())
			{
				hSSFWorkbook.Write(memoryStream);
				memoryStream.Flush();
				memoryStream.Position = 0L;
				result = memoryStream;
			}
			return result;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
                this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer-style layout. The path box is read-only, so a path can only come from the
		/// browse dialog.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblFileLocation = new LabelControl();
			this.txtExcelPath = new TextEdit();
			this.btnSelect = new SimpleButton();
			this.btnExport = new SimpleButton();
			this.btnCancel = new SimpleButton();
			this.exportProgressBar = new ProgressBar();
			this.lblMessage = new Label();
			((ISupportInitialize)this.txtExcelPath.Properties).BeginInit();
			base.SuspendLayout();
			this.lblFileLocation.Location = new Point(12, 31);
			this.lblFileLocation.Name = "lblFileLocation";
			this.lblFileLocation.Size = new Size(72, 14);
			this.lblFileLocation.TabIndex = 0;
			this.lblFileLocation.Text = "文件所在位置";
			this.txtExcelPath.Location = new Point(102, 28);
			this.txtExcelPath.Name = "txtExcelPath";
			this.txtExcelPath.Properties.ReadOnly = true;
			this.txtExcelPath.Size = new Size(344, 21);
			this.txtExcelPath.TabIndex = 1;
			this.btnSelect.Location = new Point(452, 26);
			this.btnSelect.Name = "btnSelect";
			this.btnSelect.Size = new Size(75, 23);
			this.btnSelect.TabIndex = 2;
			this.btnSelect.Text = "浏览...";
			this.btnSelect.Click += new EventHandler(this.btnSelect_Click);
			this.btnExport.Location = new Point(371, 133);
			this.btnExport.Name = "btnExport";
			this.btnExport.Size = new Size(75, 23);
			this.btnExport.TabIndex = 4;
			this.btnExport.Text = "导出";
			this.btnExport.Click += new EventHandler(this.btnExport_Click);
			this.btnCancel.Location = new Point(452, 133);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(75, 23);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "取消";
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			this.exportProgressBar.Location = new Point(13, 95);
			this.exportProgressBar.Name = "exportProgressBar";
			this.exportProgressBar.Size = new Size(514, 23);
			this.exportProgressBar.TabIndex = 6;
			this.lblMessage.AutoSize = true;
			this.lblMessage.Location = new Point(16, 77);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new Size(55, 14);
			this.lblMessage.TabIndex = 7;
			this.lblMessage.Text = "导出订单";
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(539, 168);
			base.Controls.Add(this.lblMessage);
			base.Controls.Add(this.exportProgressBar);
			base.Controls.Add(this.btnCancel);
			base.Controls.Add(this.btnExport);
			base.Controls.Add(this.btnSelect);
			base.Controls.Add(this.txtExcelPath);
			base.Controls.Add(this.lblFileLocation);
			base.FormBorderStyle = FormBorderStyle.FixedSingle;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "ExportOrderView";
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = "导出Excel";
			((ISupportInitialize)this.txtExcelPath.Properties).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		/// <summary>
		/// Matches the signature of SetTextMessage so that it can be passed to Invoke.
		/// </summary>
		private delegate void UpdateProgressBar(int currentIndex, string info);
	}
}
