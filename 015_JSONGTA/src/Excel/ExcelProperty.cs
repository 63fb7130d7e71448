/*
 * Writes arrays of records to NPOI worksheets. Each ExcelColumn pairs an ExportColumn description
 * with a selector that pulls a value from a record, and optionally a second selector that pulls a
 * value from each item of a child collection. ExcelSheet.Export drives the work: a bold header
 * row, one style per column, a picture download for each image column, then one or more rows per
 * record. The pictureMap dictionary, passed by ref, is the state LoadImages and setCellValue
 * share. LoadImages fills it with URL-to-picture-index entries, and image cells are drawn only for
 * URLs found there.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.Linq;
using JSON.GTA.Utilities;
using JSON.GTA.Entity;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;

namespace JSON.GTA.Excel
{
    /// <summary>
    /// 表示导出EXCEL的一个列
    /// </summary>
    /// <typeparam name="TData">表示列关联的数据类型</typeparam>
    public class ExcelColumn<TData>
    {
        #region Fields

        /// <summary>
        /// 表示获取列对应属性值的方法
        /// </summary>
        private Func<TData, object> _getValue;
        /// <summary>
        /// 表示获取列格式化显示的方式
        /// </summary>
        private Func<object, object> _getChildValue;

        #endregion

        #region Constructors

        /// <summary>
        /// 使用指定的属性信息和获取属性值的方法初始化一个列实例
        /// </summary>
        /// <param name="property">列对应的属性</param>
        /// <param name="getValue">获取列对应属性值的方法</param>
        public ExcelColumn(ExportColumn property, Func<TData, object> getValue)
        {
            // Both the column description and the record selector are required. Every write path
            // calls _getValue.
            if (property == null)
            {
                throw new ArgumentNullException("property");
            }
            if (getValue == null)
            {
                throw new ArgumentNullException("getValue");
            }

            this.Property = property;
            this._getValue = getValue;
        }

        /// <summary>
        /// 使用指定的属性信息，获取属性值的方法和格式化显示的方式初始化一个列实例
        /// </summary>
        /// <param name="property">列对应的属性</param>
        /// <param name="getValue">获取列对应属性值的方法</param>
        public ExcelColumn(ExportColumn property, Func<TData, object> getValue, Func<object, object> getChildValue)
            : this(property, getValue)
        {
            if (property.ChildObj == ChildType.None) { new ArgumentOutOfRangeException("property"); }
            // The child selector is required here. It is the only way child items are turned into
            // cell values, in both SetCellValue(object) and LoadImages.
            if (getChildValue == null)
            {
                throw new ArgumentNullException("getChildValue");
            }
            this._getChildValue = getChildValue;
        }

        #endregion

        #region Properties

        /// <summary>
        /// 获取关联的属性
        /// </summary>
        public ExportColumn Property { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        /// 获取导出EXCEL的列对应的属性值
        /// </summary>
        /// <returns>列对应属性的值</returns>
        public object GetValue(TData data)
        {
            // Export uses this on the first child column to get the child collection of a record.
            return _getValue(data);
        }

        /// <summary>
        /// 根据关联的属性生成EXCEL的单元格
        /// </summary>
        /// <param name="cell">当前EXCEL单元格</param> 
        /// <param name="data">当前数据</param>
        internal void SetCellValue(ICell cell, TData data, ref Dictionary<string, int> pictureMap)
        {
            // Used for ordinary columns: the record selector's result is written to the cell.
            setCellValue(cell, _getValue(data), ref pictureMap);
        }
        /// <summary>
        /// 根据关联的属性生成EXCEL的单元格
        /// </summary>
        /// <param name="cell">当前EXCEL单元格</param> 
        /// <param name="childData">当前子对象数据</param>
        internal void SetCellValue(ICell cell, object childData, ref Dictionary<string, int> pictureMap)
        {
            // Used for child columns: each child item goes through _getChildValue. On a column
            // built without a child selector, this throws because the delegate is null.
            setCellValue(cell, _getChildValue(childData), ref pictureMap);
        }
        protected void setCellValue(ICell cell, object val, ref Dictionary<string, int> pictureMap)
        {
            // The cell is filled according to the column's declared type, not the runtime type of
            // the value.
            switch (this.Property.Type)
            {
                case ExcelColumnType.String:
                    cell.SetCellType(NPOI.SS.UserModel.CellType.String);
                    // Only real strings are written. A number or date given to a String column
                    // becomes null through the as-cast.
                    cell.SetCellValue(val as string);
                    break;
                case ExcelColumnType.Int:
                case ExcelColumnType.Numeric:
                    cell.SetCellType(NPOI.SS.UserModel.CellType.Numeric);
                    cell.SetCellValue(Convert.ToDouble(val));
                    break;
                case ExcelColumnType.DataTime:
                    cell.SetCellType(NPOI.SS.UserModel.CellType.Numeric);
                    // A boxed DateTime unboxes to DateTime?. Any other value, including a date
                    // string, leaves the cell typed numeric with no value.
                    var tVal = val as Nullable<DateTime>;
                    if (tVal != null)
                    {
                        cell.SetCellValue(tVal.Value);
                    }
                    break;
                case ExcelColumnType.Boolean:
                    cell.SetCellType(NPOI.SS.UserModel.CellType.Boolean);
                    var bVal = val as Nullable<Boolean>;
                    if (bVal != null)
                    {
                        cell.SetCellValue(bVal.Value);
                    }
                    break;
                case ExcelColumnType.Image:
                    var url = val as string;
                    // A picture is drawn only if LoadImages managed to add it to the workbook. A
                    // missing, failed or unsupported image leaves the cell empty.
                    if (!string.IsNullOrWhiteSpace(url) && pictureMap.ContainsKey(url))
                    {
                        var pictureIndex = pictureMap[url];
                        var patriarch = cell.Sheet.CreateDrawingPatriarch();
                        // The anchor runs from the cell's top-left corner to the next cell's
                        // top-left corner, so the picture fills exactly that cell. MoveAndResize
                        // keeps it with the cell when rows or columns are resized.
                        var anchor = patriarch.CreateAnchor(0, 0, 0, 0, cell.ColumnIndex, cell.RowIndex, cell.ColumnIndex + 1, cell.RowIndex + 1);
                        anchor.AnchorType = AnchorType.MoveAndResize;
                        patriarch.CreatePicture(anchor, (int)pictureIndex);
                    }
                    break;
            }
        }
        /// <summary>
        /// 根据列属性生成EXCEL单元格样式
        /// </summary>
        /// <param name="workbook">当前的EXCEL工作簿</param>
        /// <returns>根据属性生成的内容样式</returns>
        internal virtual ICellStyle CreateCellStyle(IWorkbook workbook)
        {
            // Each call makes a new style in the workbook. ExcelSheet calls this once per column
            // per export.
            var cellStyle = workbook.CreateCellStyle();
            // A data format is applied only when the column names one. Otherwise the workbook
            // default is used.
            if (!string.IsNullOrEmpty(this.Property.Format))
            {
                IDataFormat format = workbook.CreateDataFormat();
                cellStyle.DataFormat = format.GetFormat(this.Property.Format);
            }
            cellStyle.Alignment = this.Property.Alignment;
            cellStyle.VerticalAlignment = this.Property.VerticalAlignment;
            cellStyle.WrapText = this.Property.WrapText;
            return cellStyle;
        }
        /// <summary>
        /// 加载数据中的图片
        /// </summary>
        /// <param name="datas">列表数据</param>
        /// <param name="pictureMap">已加载的图片缓存，键为图片地址，值为图片在Excel中的序号</param>
        internal void LoadImages(IWorkbook workbook, TData[] datas, ref Dictionary<string, int> pictureMap)
        {
            //获取列下的唯一图片地址
            var tUrls = new List<string>();
            // A child column's selector returns a collection. Each item's URL comes from the child
            // selector.
            if (Property.ChildObj != ChildType.None)
            {
                foreach (var data in datas)
                {
                    // A record whose value is not enumerable, or is null, adds nothing.
                    IEnumerable tItems = this._getValue(data) as IEnumerable;
                    if (tItems != null)
                    {
                        foreach (var item in tItems)
                        {
                            var tUrl = this._getChildValue(item) as string;
                            if (!string.IsNullOrWhiteSpace(tUrl) && !tUrls.Contains(tUrl))
                            {
                                tUrls.Add(tUrl);
                            }
                        }
                    }
                }
            }
            else
            {
                foreach (var data in datas)
                {
                    var url = this._getValue(data) as string;
                    if (!string.IsNullOrWhiteSpace(url) && !tUrls.Contains(url))
                    {
                        tUrls.Add(url);
                    }
                }
            }
            //下载图片并添加到Excel数据中
            var infos = ImageUtility.BatchDownload(tUrls);
            // A URL already in pictureMap, added earlier by another column or sheet, is not added
            // again, so a workbook stores each picture once.
            foreach (var info in infos)
            {
                // The download must have succeeded, and the local file must still exist, before
                // its bytes are read.
                if (info.Status == DownloadStatus.Success && !string.IsNullOrWhiteSpace(info.DownloadFile) && File.Exists(info.DownloadFile) && !pictureMap.ContainsKey(info.UriString))
                {
                    var tBytes = File.ReadAllBytes(info.DownloadFile);
                    // The picture type is taken from the file's bytes, not from the URL's
                    // extension.
                    var tFileType = FileUtility.GetFileType(tBytes);
                    //将图标添加到Excel
                    PictureType tPicType;
                    switch (tFileType)
                    {
                        case FileType.JPG:
                            tPicType = PictureType.JPEG;
                            break;
                        case FileType.GIF:
                            tPicType = PictureType.GIF;
                            break;
                        case FileType.PNG:
                            tPicType = PictureType.PNG;
                            break;
                        case FileType.bmp:
                            tPicType = PictureType.BMP;
                            break;
                        // Other file types are skipped. They never enter pictureMap, so their
                        // cells stay empty.
                        default:
                            continue;
                    }
                    var pictureIndex = workbook.AddPicture(tBytes, tPicType);
                    // Maps the URL to the index AddPicture returned. setCellValue later looks it
                    // up to anchor the picture.
                    pictureMap[info.UriString] = pictureIndex;
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// 表示导出EXCEL的一个工作簿
    /// </summary>
    /// <typeparam name="TData">表示工作簿关联的数据类型</typeparam>
    public class ExcelSheet<TData>
    {
        #region 字段
        /// <summary>
        /// 表示工作表的名称
        /// </summary>
        private string _sheetName;

        /// <summary>
        /// 表示行的默认高度
        /// </summary>
        private int _rowHeight = 19;
        #endregion
        #region 构造方法
        /// <summary>
        /// 初始化类的新实例
        /// </summary>
        /// <param name="sheetName">工作表名称</param>
        /// <param name="columns">工作表列</param>
        public ExcelSheet(string sheetName, params ExcelColumn<TData>[] columns)
        {
            // A sheet needs a non-blank name and at least one column. Both missing cases throw
            // ArgumentNullException.
            if (string.IsNullOrWhiteSpace(sheetName))
            {
                throw new ArgumentNullException("sheetName");
            }
            if (columns == null || columns.Length == 0)
            {
                throw new ArgumentNullException("columns");
            }
            this.SheetName = sheetName;
            this.Columns = columns;
            // The cast to short applies to the largest Height before the multiplication. With a
            // largest column Height of 20, RowHeight is 300.
            this.RowHeight = (short)Columns.Max(c => c.Property.Height) * 15;
        }
        #endregion
        #region 属性
        /// <summary>
        /// 获取或设置工作表名称
        /// </summary>
        public string SheetName
        {
            get { return _sheetName; }
            set
            {
                if (this._sheetName != value)
                {
                    this._sheetName = value;
                }
            }
        }
        /// <summary>
        /// 获取或设置行的默认高度
        /// </summary>
        public int RowHeight
        {
            get { return _rowHeight; }
            set
            {
                if (this._rowHeight != value)
                {
                    this._rowHeight = value;
                }
            }
        }
        /// <summary>
        /// 获取工作表列
        /// </summary>
        public ExcelColumn<TData>[] Columns { get; private set; }
        #endregion
        #region 方法
        /// <summary>
        /// 将数据导出到工作簿
        /// </summary>
        /// <param name="workbook">工作簿</param>
        /// <param name="datas">导出的数据集合</param>
        public void Export(IWorkbook workbook, TData[] datas, ref Dictionary<string, int> pictureMap)
        {
            if (workbook == null)
            {
                throw new ArgumentNullException("workbook");
            }
            if (datas == null || datas.Length == 0)
            {
                throw new ArgumentNullException("datas");
            }
            // The name can be set to blank after construction, so "Sheet" stands in for it here.
            var sheet = workbook.CreateSheet(string.IsNullOrWhiteSpace(SheetName) ? "Sheet" : SheetName);
            //创建标题行
            CreateHeaderRow(workbook, sheet);
            //创建内容行
            //建立单元格样式
            var cellStyle = CreateCellStyle(workbook);
            #region 获取数据的图片
            // Pictures must be in pictureMap before any row is written. Image cells only look up
            // indexes and never download.
            foreach (var column in Columns)
            {
                if (column.Property.Type == ExcelColumnType.Image)
                {
                    column.LoadImages(workbook, datas, ref pictureMap);
                }
            }
            #endregion
            // A RowHeight of 0 falls back to 1500.
            var height = (short)RowHeight == 0 ? (short)1500 : (short)RowHeight;
            // Row 0 holds the headers, so data starts at row 1.
            int currentRowIndex = 1;
            // Declared outside the record loop, so the first child type seen fixes it for the
            // whole sheet. A column with a different child type, in any record, throws.
            ChildType childType = ChildType.None;
            foreach (var data in datas)
            {
                var row = sheet.CreateRow(currentRowIndex);
                row.Height = (short)height;
                IEnumerable childData = null;
                // First pass: ordinary columns are written on the record's own row. Child columns
                // only supply the collection.
                for (int i = 0; i < Columns.Length; i++)
                {
                    if (Columns[i].Property.ChildObj == ChildType.None)
                    {
                        var cell = row.CreateCell(i);
                        if (cellStyle[i] != null)
                        {
                            cell.CellStyle = cellStyle[i];
                        }
                        Columns[i].SetCellValue(cell, data, ref pictureMap);
                    }
                    else
                    {
                        //同一时间只能导出一个子对象
                        if (childType == ChildType.None)
                        {
                            childType = Columns[i].Property.ChildObj;
                        }
                        else if (childType != Columns[i].Property.ChildObj)
                        {
                            throw new Exception("目前不支持同时导出多个子对象数据！");
                        }
                        // Only the first child column's collection is used. Every child column
                        // then reads its value from those same items.
                        if (childData == null)
                        {
                            childData = Columns[i].GetValue(data) as IEnumerable;
                        }
                    }
                }
                // Second pass: each child item gets one row. The first item shares the record's
                // row, and later items get new rows that contain only child-column cells.
                if (childData != null)
                {
                    int rowSpan = 0;
                    foreach (var cd in childData)
                    {
                        // No row is created for the first item because the record's row is reused.
                        if (rowSpan > 0)
                        {
                            row = sheet.CreateRow(currentRowIndex + rowSpan);
                            row.Height = (short)height;
                        }
                        for (int i = 0; i < Columns.Length; i++)
                        {
                            if (Columns[i].Property.ChildObj != ChildType.None)
                            {
                                var cell = row.CreateCell(i);
                                if (cellStyle[i] != null)
                                {
                                    cell.CellStyle = cellStyle[i];
                                }
                                Columns[i].SetCellValue(cell, cd, ref pictureMap);
                            }
                        }
                        rowSpan++;
                    }
                    // A record with 3 child items uses rows 1, 2 and 3, so the next record starts
                    // at row 4. An empty collection still advances one row.
                    currentRowIndex += rowSpan > 0 ? rowSpan : 1;
                }
                else { currentRowIndex++; }
            }
            #region 设置每一列宽度
            //设置每一列宽度 
            for (int i = 0; i < Columns.Length; i++)
            {
                // NPOI column widths are in 1/256 of a character, so Width 100 gives 3200, about
                // 12.5 characters.
                sheet.SetColumnWidth(i, Columns[i].Property.Width * 32);
            }

            #endregion
        }

        /// <summary>
        /// 创建每一列的样式
        /// </summary>
        /// <param name="workbook">当前的EXCEL工作簿</param>
        /// <returns>每一列的内容样式</returns>
        private ICellStyle[] CreateCellStyle(IWorkbook workbook)
        {
            // Styles are indexed like Columns, so styles[i] always belongs to Columns[i].
            var styles = new ICellStyle[Columns.Length];
            for (int i = 0; i < Columns.Length; i++)
            {
                styles[i] = Columns[i].CreateCellStyle(workbook);
            }
            return styles;
        }
        /// <summary>
        /// 为指定的工作表创建标题行
        /// </summary>
        /// <param name="sheet">当前工作表</param>
        private void CreateHeaderRow(IWorkbook workbook, ISheet sheet)
        {
            // Header cells are string cells holding each column's Title, all sharing one centered,
            // bold style.
            var row = sheet.CreateRow(0);
            var rowStyle = CreateHeaderCellStyle(workbook);
            for (int i = 0; i < Columns.Length; i++)
            {
                var cell = row.CreateCell(i, CellType.String);
                cell.SetCellValue(Columns[i].Property.Title);
                cell.CellStyle = rowStyle;
            }
        }
        /// <summary>
        /// 创建标题行的内容样式，以实现标题的美化
        /// </summary>
        /// <param name="workbook">当前的EXCEL工作簿</param>
        /// <returns>标题行的内容样式</returns>
        private ICellStyle CreateHeaderCellStyle(IWorkbook workbook)
        {
            ICellStyle style = workbook.CreateCellStyle();
            IFont font = workbook.CreateFont();
            // The font weight is set to the largest short value; the existing comment marks this
            // as bold.
            font.Boldweight = short.MaxValue;//加粗
            style.SetFont(font);
            style.VerticalAlignment = VerticalAlignment.Center;
            style.Alignment = HorizontalAlignment.Center;
            return style;
        }
        #endregion
    }
}
