/*
 * Helpers for NPOI workbooks. The file extension picks the workbook format, and an XML template
 * file sets the title, format, size, alignment, selection and order of columns in a set of
 * ExportSheet objects.
 */
using System;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using JSON.GTA.Entity;
using System.Web;
using System.Xml;

namespace JSON.GTA.Excel
{
    /// <summary>
    /// 表示EXCEL的辅助操作
    /// </summary>
    public static class ExcelUtility
    {
        #region 方法
        /// <summary>
        /// 根据文件扩展名创建的对应的EXCEL工作簿
        /// </summary>
        /// <param name="extension">文件扩展名</param>
        /// <returns>创建的EXCEL工作簿</returns>
        public static IWorkbook CreateWorkbook(string extension)
        {
           
            // Matching ignores case and needs the leading dot: ".XLSX" gives an XSSF workbook and
            // ".xls" gives HSSF. Null, or an extension without the dot, throws.
            switch (extension?.ToLower()??string.Empty)
            {
                case ".xlsx":
                    return new XSSFWorkbook();
                case ".xls":
                    return new HSSFWorkbook();
                default:
                    throw new ArgumentOutOfRangeException("extension");
            }
        }

        /// <summary>
        /// If the file does not exist, the sheets are left as they are.
        /// </summary>
        public static void SetTemplate(ExportSheet[] sheets, string filePath)
        {
            if (File.Exists(filePath))
            {
                System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
                // With no resolver, the document loads without fetching any external DTDs or
                // entities.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(filePath);
                XmlNodeList xNodeList = xmlDoc.GetElementsByTagName("Sheet");
                for (int i = 0; i < xNodeList.Count; i++)
                {
                    XmlAttributeCollection xNodeAttrs = xNodeList[i].Attributes;
                    int ExportSheetId = 0;
                    // The second attribute of each Sheet element picks the target: "OrderPackage"
                    // gives sheets[1], "OrderProduct" gives sheets[2], and anything else gives
                    // sheets[0].
                    switch ((string)xNodeAttrs[1].Value)
                    {
                        case "OrderPackage":
                            ExportSheetId = 1;
                            break;
                        case "OrderProduct":
                            ExportSheetId = 2;
                            break;
                        default:
                            ExportSheetId = 0;
                            break;
                    }
                    XmlNodeList xChildNodeList = xNodeList[i].ChildNodes;
                    for (int j = 0; j < xChildNodeList.Count; j++)
                    {
                        XmlAttributeCollection attrs = xChildNodeList[j].Attributes;
                        if (attrs != null)
                        {
                            // Attributes are read by position, not by name: Id, title, tooltip,
                            // format, width, horizontal alignment, vertical alignment, then wrap
                            // text. Nodes without attributes, such as text nodes, are skipped.
                            var _selectedExcelColumn = sheets[ExportSheetId].Columns.FirstOrDefaultForThread(s => s.Id == int.Parse(attrs[0].Value));
                            _selectedExcelColumn.Title = attrs[1].Value;
                            _selectedExcelColumn.Tooltip = attrs[2].Value;
                            _selectedExcelColumn.Format = attrs[3].Value;
                            _selectedExcelColumn.Width = int.Parse(attrs[4].Value);
                            // The row height comes from the Sheet element's third attribute, so
                            // every column in that sheet gets the same Height.
                            _selectedExcelColumn.Height = int.Parse(xNodeAttrs[2].Value);
                            _selectedExcelColumn.Alignment = (HorizontalAlignment)Enum.Parse(typeof(HorizontalAlignment), attrs[5].Value);
                            _selectedExcelColumn.VerticalAlignment = (VerticalAlignment)Enum.Parse(typeof(VerticalAlignment), attrs[6].Value);
                            _selectedExcelColumn.WrapText = Boolean.Parse(attrs[7].Value);
                            _selectedExcelColumn.IsSelected = true;
                            var index = sheets[ExportSheetId].Columns.IndexOf(_selectedExcelColumn);
                            var moveIndex = j;
                            // Places the column by its position j in the template. A column at
                            // index 5 with j = 2 moves to 3. One at index 1 with j = 2 moves to 2.
                            if (index > moveIndex)
                            {
                                moveIndex = moveIndex + 1;
                            }
                            sheets[ExportSheetId].Columns.Move(index, moveIndex);
                        }
                    }
                }

            }

        }

        #endregion
    }
}
