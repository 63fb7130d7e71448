/*
 * Pairs a data source with the columns that can be exported to one worksheet, which is named from
 * the source's display name. Callers toggle IsSelected on the columns. At export time only the
 * selected columns are passed, in list order, through a caller-supplied converter into an
 * ExcelSheet, which writes the rows to the workbook.
 */
using JSON.GTA.Utilities;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace JSON.GTA.Excel
{
    public class ExportSheet
    {
        public ExportDataSource DataSouece { get; private set; }

        public string SheetName { get; set; }

        public ObservableCollection<ExportColumn> Columns { get; private set; }//所有的字段

        /// <summary>
        /// Recomputed on every read, so it always reflects the current selection flags and the
        /// order of Columns.
        /// </summary>
        public ExportColumn[] SelectedColumns
        {
            get { return Columns.Where(c => c.IsSelected).ToArray(); }
        }
        public bool IsSelected
        {
            get
            {
                return Columns.FirstOrDefault(c => c.IsSelected) != null;
            }
        }

        public ExportSheet(ExportDataSource dataSouece, params ExportColumn[] columns)
        {
            // A null or empty column list is rejected, so every sheet starts with at least one
            // column.
            if (columns == null || columns.Length == 0)
                throw new ArgumentNullException("columns");

            DataSouece = dataSouece;
            SheetName = dataSouece.GetDisplayName();
            Columns = new ObservableCollection<ExportColumn>(columns);
        }

        public void Export<TData>(IWorkbook workbook, TData[] datas, ref Dictionary<string, int> pictureMap, Func<ExportColumn, ExcelColumn<TData>> getExcelColumn)
        {
            if (workbook == null)
                throw new ArgumentNullException("workbook");
            if (datas == null || datas.Length == 0)
                throw new ArgumentNullException("datas");
            if (getExcelColumn == null)
                throw new ArgumentNullException("getExcelColumn");
            if (pictureMap == null)
                throw new ArgumentNullException("pictureMap");

            // If no column is selected, this array is empty and the sheet is still built with it.
            var columns = SelectedColumns.Select(c =>  getExcelColumn(c)).ToArray();

            //创建导出表
            ExcelSheet<TData> sheet = new ExcelSheet<TData>(SheetName, columns);
            // pictureMap is passed by reference, so any change the sheet makes to it, including
            // replacing it, reaches the caller.
            sheet.Export(workbook, datas, ref pictureMap);
        }
    }
}
