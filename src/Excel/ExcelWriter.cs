/*
 * Builds .xlsx workbooks with NPOI. The instance methods put labels in row 0 and one data item in
 * each following row, all as string cells, with values taken by field name through GetFieldValue
 * or from nested lists. The stream variants write the workbook to a GUID-named file under
 * wwwroot/tmp, copy it into the caller's MemoryStream, rewind that stream and delete the file. The
 * static helpers create, style and merge cells on a caller's sheet, and WriteDocumentMultiSheet
 * can then serialize the result. Failures in the writing steps are returned or swallowed, not
 * thrown.
 */
using NPOI.HSSF.UserModel;
using NPOI.XSSF.UserModel;
using NPOI.Util;
using NPOI.SS.UserModel;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Web;
using Sytevo.CommonLib.Files;
using NPOI.SS.Util;

namespace Sytevo.CommonLib.Excel
{
    public class  ExcelWriter
    {
        /// <summary>
        /// NPOI column widths are in 1/256ths of a character, so 256 is one character: 20 *
        /// WidthUnit = 5120 makes a column about twenty characters wide.
        /// </summary>
        public static short WidthUnit = 256;

        /// <summary>
        /// Writes straight to filePath, replacing any existing file, and returns "" on success or
        /// the exception text on failure. The method has no await, so all work finishes before the
        /// Task is returned.
        /// </summary>
        public async Task<string> WriteDocumentToFile<T>(string filePath, string[] Labels, string[] FieldNames ,  List<T> Data, string SheetName)
        {


            try
            {
                using (var fs = new FileStream(filePath, FileMode.Create, FileAccess.Write))
                {

                    IWorkbook workbook = new XSSFWorkbook();
                    ISheet excelSheet = workbook.CreateSheet(SheetName);
                    IRow row = excelSheet.CreateRow(0);


                    for (int i = 0; i < Labels.Length; i++)
                    {
                        row.CreateCell(i).SetCellValue(Labels[i]);


                    }
                    // Item j goes to sheet row j + 1, below the label row.
                    for (int j = 0; j < Data.Count(); j++)
                    {
                        row = excelSheet.CreateRow(1 + j);
                        var item = Data[j];
                        // Columns are counted from Labels. If FieldNames is shorter, the index
                        // error is caught below and the cell is left empty.
                        for (int i = 0; i < Labels.Length; i++)
                        {
                            var value = "";
 
                            try
                            {
                                // Any exception here, including ToString on a null field value,
                                // leaves an empty string in the cell.
                                value = item.GetFieldValue(FieldNames[i] , true).ToString();
                            }
                            catch 
                            {
                                value = "";
                            }
                            row.CreateCell(i).SetCellValue(value);

                        }

                        
                    }
                    workbook.Write(fs);
                }
                
            }
            catch(Exception ex)
            {
                return ex.ToString() ;
            }
            return "";
        }

        /// <summary>
        /// Serializes an already built workbook into ms by way of a temporary file and returns that
        /// file's path, or null on failure. With removeTmp true, the finally block deletes the file
        /// before the path is returned, so the path then names a file that no longer exists.
        /// </summary>
        public async Task<string> WriteDocumentMultiSheet(MemoryStream ms  , IWorkbook workbook , bool removeTmp = true)
        {
            // Format "N" gives 32 hex digits without dashes, so concurrent calls get distinct file
            // names.
            string name = Guid.NewGuid().ToString("N") + ".xlsx";
            string rootFolder = Directory.GetCurrentDirectory();
            // The path is built from the process's current directory, not from the application's
            // base folder.
            DirectoryInfo folder = new DirectoryInfo(Path.Combine(rootFolder, "wwwroot/tmp/"));
            if (!folder.Exists)
            {
                folder.Create();
            }
            string filePath = Path.GetFullPath(Path.Combine(rootFolder, "wwwroot/tmp/" + name));
            try
            {
                using (var fs = new FileStream(filePath, FileMode.Create, FileAccess.Write))
                {
     
                    workbook.Write(fs);
                }
                // The file is reopened only after the writing stream is disposed, so all workbook
                // bytes are on disk before copying starts.
                using (var stream = new FileStream(filePath, FileMode.Open))
                {
                    // Copying starts at ms's current position, and the Seek below rewinds to 0, so
                    // any data already in ms is read back ahead of the workbook.
                    await stream.CopyToAsync(ms);
                }
                ms.Seek(0, SeekOrigin.Begin);

            }
            catch(Exception ex)
            {
                // The finally block still runs and removes the file when asked.
                return null;
            }
            finally
            {
                if (removeTmp)
                {
                    FileUtils.RemoveFile(filePath);
                }
            }

            return filePath;
        }

        /// <summary>
        /// Produces the same layout as WriteDocumentToFile, delivered through ms instead of a named
        /// file, with optional column widths. It returns "" on success or the exception text, and
        /// the outer finally deletes the temporary file whether or not writing succeeded.
        /// </summary>
        public async Task<string> WriteDocumentStream<T>(MemoryStream ms, string[] Labels, string[] FieldNames, List<T> Data, string SheetName , List<int> colWidths = null)
        {
            string name = Guid.NewGuid().ToString("N") + ".xlsx";
            string rootFolder = Directory.GetCurrentDirectory();
            DirectoryInfo folder = new DirectoryInfo(Path.Combine(rootFolder, "wwwroot/tmp/"));
            if (!folder.Exists)
            {
                folder.Create();
            }
            string filePath = Path.GetFullPath(Path.Combine(rootFolder, "wwwroot/tmp/" + name));
            try
            {
                try
                {

                    using (var fs = new FileStream(filePath, FileMode.Create, FileAccess.Write))
                    {

                        IWorkbook workbook = new XSSFWorkbook();
                        ISheet excelSheet = workbook.CreateSheet(SheetName);
                        IRow row = excelSheet.CreateRow(0);


                        for (int i = 0; i < Labels.Length; i++)
                        {
                            var cell = row.CreateCell(i);
                            cell.SetCellValue(Labels[i]);
                            
                        }
                        for (int j = 0; j < Data.Count(); j++)
                        {
                            row = excelSheet.CreateRow(1 + j);
                            var item = Data[j];
                            for (int i = 0; i < Labels.Length; i++)
                            {
                                var value = "";

                                try
                                {
                                    value = item.GetFieldValue(FieldNames[i], true).ToString();
                                    
                                }
                                catch 
                                {
                                    value = "";
                                }
                                row.CreateCell(i).SetCellValue(value);

                            }
                        }

                        // colWidths[k] sets column k in WidthUnit terms, so [2560, 5120] makes
                        // columns 0 and 1 about 10 and 20 characters wide.
                        if(colWidths != null)
                        {
                            for(int key = 0 ;  key < colWidths.Count; key ++)
                            {
                                excelSheet.SetColumnWidth(key, colWidths[key]);
                            }
                        }

                        workbook.Write(fs);
                    }
                    using (var stream = new FileStream(filePath, FileMode.Open))
                    {
                        await stream.CopyToAsync(ms);
                    }
                    // Rewinding lets the caller read ms from the start without seeking first.
                    ms.Seek(0, SeekOrigin.Begin);

                }
                catch (Exception ex)
                {
                    return ex.ToString();
                }

            }
            finally
            {
                FileUtils.RemoveFile(filePath);
            }
            return "";
        }

        /// <summary>
        /// Works like the generic overload, but each data row is a list of values written by
        /// position. A row's width is its own list's count, not Labels.Length, so data rows can be
        /// wider or narrower than the header. Exceptions end without rethrow, and the temporary
        /// file is still removed.
        /// </summary>
        public async Task WriteDocumentStream(MemoryStream ms, string[] Labels, List<List<object>> Data, string SheetName)
        {
            string name = Guid.NewGuid().ToString("N") + ".xlsx";
            string rootFolder = Directory.GetCurrentDirectory();
            DirectoryInfo folder = new DirectoryInfo(Path.Combine(rootFolder, "wwwroot/tmp/"));
            if (!folder.Exists)
            {
                folder.Create();
            }
            string filePath = Path.GetFullPath(Path.Combine(rootFolder, "wwwroot/tmp/" + name));
            try
            {
                try
                {
                    
                    using (var fs = new FileStream(filePath, FileMode.Create, FileAccess.Write))
                    {

                        IWorkbook workbook = new XSSFWorkbook();
                        ISheet excelSheet = workbook.CreateSheet(SheetName);
                        IRow row = excelSheet.CreateRow(0);


                        for (int i = 0; i < Labels.Length; i++)
                        {
                            row.CreateCell(i).SetCellValue(Labels[i]);


                        }
                        for (int j = 0; j < Data.Count(); j++)
                        {
                            row = excelSheet.CreateRow(1 + j);
                            var colItems = Data[j];
                            for (int i = 0; i < colItems.Count; i++)
                            {
                                var value = "";

                                try
                                {
                                    // A null element throws here and leaves an empty cell.
                                    value = colItems[i].ToString();
                                }
                                catch (Exception ex)
                                {
                                }
                                row.CreateCell(i).SetCellValue(value);

                            }


                        }
                        workbook.Write(fs);
                    }
                    using (var stream = new FileStream(filePath, FileMode.Open))
                    {
                        await stream.CopyToAsync(ms);
                    }
                    ms.Seek(0, SeekOrigin.Begin);

                }
                catch (Exception ex)
                {

                }
            }
            finally
            {
                FileUtils.RemoveFile(filePath);
            }
        }

        /// <summary>
        /// Returns the existing row when there is one, so its cells are kept; only a missing row is
        /// created.
        /// </summary>
        public static IRow GetRow(IWorkbook workbook, ISheet excelSheet, int rowIndex)
        {

            IRow headerRow = excelSheet.GetRow(rowIndex);
            if (headerRow == null)
                headerRow = excelSheet.CreateRow(rowIndex);
            return headerRow;
        }
        /// <summary>
        /// Writes headers across row rowIndex starting at column fromCol, each with its own new
        /// font and style. A colour of 0 keeps the default. A rowSpan above 0 merges each header
        /// cell down that many extra rows, so rowIndex 2 with rowSpan 1 merges rows 2 and 3 in each
        /// column.
        /// </summary>
        public static void WriteTableHeader(IWorkbook workbook, ISheet excelSheet, int rowIndex , int fromCol, string[] headers, short fontColor = 0, short bgColor = 0, int fontHeight =12 , short rowHeight = 256, bool fontBold = false, string fontName = "Cambria" , int rowSpan = 0 , BorderStyle border = BorderStyle.Thin)
        {

            IRow headerRow = excelSheet.GetRow(rowIndex);
            if (headerRow == null)
                headerRow = excelSheet.CreateRow(rowIndex);

            for (int colIndex = 0; colIndex < headers.Length; colIndex++)
            {
                // CreateCell replaces any cell already at that column.
                ICell cell = headerRow.CreateCell(colIndex + fromCol);
                cell.SetCellValue(headers[colIndex]);
                var font = workbook.CreateFont();
                font.FontHeightInPoints = fontHeight;
                if (fontBold)
                    font.Boldweight = (short)FontBoldWeight.Bold;
                font.FontName = fontName;
                if (fontColor != 0)
                    font.Color = fontColor;
                cell.CellStyle = workbook.CreateCellStyle();
                cell.CellStyle.SetFont(font);
                cell.CellStyle.BorderBottom = cell.CellStyle.BorderLeft = cell.CellStyle.BorderRight = cell.CellStyle.BorderTop = border;
                if (bgColor != 0)
                {
                    // With a solid foreground pattern, the foreground colour is what shows as the
                    // cell background.
                    cell.CellStyle.FillForegroundColor = bgColor;
                    cell.CellStyle.FillPattern = FillPattern.SolidForeground;
                }
                cell.CellStyle.Alignment = HorizontalAlignment.Center;
                cell.CellStyle.VerticalAlignment = VerticalAlignment.Top;

                if(rowSpan > 0)
                {
                    var cellRange = new CellRangeAddress(rowIndex, rowIndex + rowSpan, fromCol + colIndex , fromCol + colIndex);
                    excelSheet.AddMergedRegion(cellRange);
                }
                cell.CellStyle.WrapText = true;

            }
        }

        /// <summary>
        /// Writes value into the top-left cell of cellRange, merges the range and draws the border
        /// along the whole range's outer edges. With CellType.Formula, value is taken as formula
        /// text instead of display text.
        /// </summary>
        public static void WriteCell(IWorkbook workbook, ISheet excelSheet , string value , CellRangeAddress cellRange , short fontColor = 0, short bgColor = 0, int fontHeight = 12, BorderStyle border = BorderStyle.Thin , bool wraptext = true , CellType cellType = CellType.String , short rowHeight = 256, bool fontBold = false, string fontName = "Cambria")
        {
            IRow headerRow = excelSheet.GetRow(cellRange.FirstRow);
            if (headerRow == null)
                headerRow = excelSheet.CreateRow(cellRange.FirstRow);
            ICell cell = headerRow.CreateCell(cellRange.FirstColumn);
            cell.SetCellValue(value);
            var font = workbook.CreateFont();
            font.FontHeightInPoints = fontHeight;
            if (fontBold)
                font.Boldweight = (short)FontBoldWeight.Bold;
            font.FontName = fontName;
            if (fontColor != 0)
                font.Color = fontColor;
            cell.CellStyle = workbook.CreateCellStyle();
            cell.CellStyle.SetFont(font);

            if (cellType == CellType.Formula)
            {
                cell.SetCellType(cellType);
                // The formula text goes in without a leading "=", as in "SUM(A1:A3)".
                cell.SetCellFormula(value);
            }
            cell.CellStyle.Alignment = HorizontalAlignment.Center;

            if (bgColor != 0)
            {
                cell.CellStyle.FillForegroundColor = bgColor;
                cell.CellStyle.FillPattern = FillPattern.SolidForeground;
            }

            excelSheet.AddMergedRegion(cellRange);

            // RegionUtil sets borders on the cells along the region's edges, because a style on
            // the first cell alone would outline only that cell.
            RegionUtil.SetBorderBottom((int)border, cellRange, excelSheet, workbook);
            RegionUtil.SetBorderLeft((int)border, cellRange, excelSheet, workbook);
            RegionUtil.SetBorderRight((int)border, cellRange, excelSheet, workbook);
            RegionUtil.SetBorderTop((int)border, cellRange, excelSheet, workbook);

            cell.CellStyle.WrapText = wraptext;
        }

        /// <summary>
        /// Creates row rowIndex, sets its height and writes value at column 0, merged across
        /// columns 0 to rangeColOffset. With rangeColOffset 5, the title spans columns A to F.
        /// </summary>
        public static void WriteRow(IWorkbook workbook, ISheet excelSheet, int rowIndex, string value,int rangeColOffset, short fontColor = 0, short bgColor = 0, int fontHeight = 16, short rowHeight = 256, bool fontBold = true, string fontName = "Cambria")
        {
            // CreateRow replaces any row already at rowIndex, whereas GetRow keeps it.
            IRow headerRow = excelSheet.CreateRow(rowIndex);
            // Row height is in twentieths of a point, so the default 256 is 12.8 points.
            headerRow.Height = rowHeight;
            ICell cell = headerRow.CreateCell(0);
            cell.SetCellValue(value);
            var font = workbook.CreateFont();
            font.FontHeightInPoints = fontHeight;
            if (fontBold)
                font.Boldweight = (short)FontBoldWeight.Bold;
            font.FontName = fontName;
            if (fontColor != 0)
                font.Color = fontColor;
            cell.CellStyle = workbook.CreateCellStyle();
            cell.CellStyle.SetFont(font);


            cell.CellStyle.Alignment = HorizontalAlignment.Center;

            if (bgColor != 0)
            {
                cell.CellStyle.FillForegroundColor = bgColor;
                cell.CellStyle.FillPattern = FillPattern.SolidForeground;
            }

            var cellRange = new CellRangeAddress(rowIndex, rowIndex, 0, rangeColOffset);



            excelSheet.AddMergedRegion(cellRange);

            cell.CellStyle.WrapText = true;
        }


    }
}
