/*
 * Reads Excel workbooks through NPOI, whose WorkbookFactory opens both .xls and .xlsx streams.
 * Sheets come back as rows of raw cells, as rows of strings, or as single values looked up by an
 * A1-style reference. The row and sheet lookups pass the cell they find to the ICell GetCellValue,
 * which boxes it as a string, double, bool or byte. Rows that were never created are skipped, so a
 * list index need not equal the sheet row index. A merged cell is read from its region's top-left
 * cell.
 */
using NPOI.HSSF.UserModel;
using NPOI.XSSF.UserModel;
using NPOI.SS.UserModel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using NPOI.SS.Util;

namespace Sytevo.CommonLib.Excel
{
    public static class ExcelReader
    {
        /// <summary>
        /// Each inner list is the row's own cell collection, which holds only cells that exist. A
        /// missing cell therefore shifts later ones left instead of leaving a gap; loadDataAsString
        /// keeps column positions.
        /// </summary>
        public static List<List<ICell>> loadData(Stream stream, int sheetIndex = 0)
        {
            var ret = new List<List<ICell>>();

            var workbook = WorkbookFactory.Create(stream);
            ISheet sheet = workbook.GetSheetAt(sheetIndex);

            // LastRowNum is the zero-based index of the last row, hence the inclusive bound.
            for (int i = 0; i <= sheet.LastRowNum; i++)
            {
                if (sheet.GetRow(i) is null) continue; //empty row

                IRow row = sheet.GetRow(i);
                ret.Add(row.Cells);
            }
            return ret;
        }

        public static IWorkbook GetWorkbook(Stream stream)
        {
            var workbook = WorkbookFactory.Create(stream);
            return workbook;
        }

        public static object GetCellValue(this IRow row, string colName , IWorkbook wb = null)
        {
            // Only the column part of colName is used against this row, so "C7" reads column index
            // 2 whatever its row. A reference with no column gives Col below zero and an empty
            // string.
            var reference = new CellReference(colName);
            if (reference.Col < 0) return string.Empty;
            var cell = row.GetCell(reference.Col);
            if (cell is null) return string.Empty;
            
            // In a merged region only the top-left cell holds the value, so every member cell is
            // read through that cell.
            if (cell.IsMergedCell)
            {
                var firstCell = GetFirstCellInMergedRegionContainingCell(cell);
                if (firstCell != null)
                {
                    var value = firstCell.GetCellValue(wb);
                    return value;
                }
                return string.Empty;
            }
            else
            {
                var value = cell.GetCellValue(wb);
                return value;
            }
        }
        /// <summary>
        /// Scans the sheet's merged regions in order and returns the top-left cell of the first
        /// region containing cell. A null or unmerged cell is returned as it is. A merged cell with
        /// no matching region, or a region whose top-left cell was never created, gives null.
        /// </summary>
        public static ICell GetFirstCellInMergedRegionContainingCell(ICell cell)
        {
            if (cell != null && cell.IsMergedCell)
            {
                var sheet = cell.Sheet;
                for (int i = 0; i < sheet.NumMergedRegions; i++)
                {
                    var mergedRange = sheet.GetMergedRegion(i);
                    if (mergedRange.FirstRow <= cell.RowIndex && cell.RowIndex <= mergedRange.LastRow)
                    {
                        if (mergedRange.FirstColumn <= cell.ColumnIndex && cell.ColumnIndex <= mergedRange.LastColumn)
                        {
                            var firstCell = sheet.GetRow(mergedRange.FirstRow).GetCell(mergedRange.FirstColumn);
                            return firstCell;
                        }
                    }
                }
                return null;
            }
            return cell;
        }
        public static object GetCellValue(this ISheet sheet , string cellName, IWorkbook wb = null)
        {
            // The full reference is used here: "B3" gives zero-based row 2 and column 1. A missing
            // row or cell gives an empty string.
            var reference = new CellReference(cellName);
            var row = sheet.GetRow(reference.Row);
            if (row is null) return string.Empty;
            if (reference.Col < 0) return string.Empty;
            var cell = row.GetCell(reference.Col);
            if (cell is null) return string.Empty;

            var value = cell.GetCellValue(wb);
            return value;
        }
        /// <summary>
        /// The cell must not be null. Without a workbook, a formula cell is not evaluated and falls
        /// to the Formula case, which returns an empty string.
        /// </summary>
        public static object GetCellValue(this ICell  cell , IWorkbook wb = null)
        {
            object value = string.Empty;
            if (cell.CellType == CellType.Formula && wb != null)
            {
                // EvaluateInCell replaces the formula with its computed value and changes the
                // cell's type, so the switch below sees the result's type. The loaded workbook
                // itself is changed.
                wb.GetCreationHelper().CreateFormulaEvaluator().EvaluateInCell(cell);
            }

            switch (cell.CellType)
            {
                case CellType.Unknown:
                    value = cell.ToString();
                    break;

                case CellType.Numeric:
                    // Date cells are numeric too, so they come back as their serial number, not as
                    // a DateTime.
                    value = cell.NumericCellValue;
                    break;

                case CellType.String:
                    value = cell.StringCellValue;
                    break;

                case CellType.Formula:
                    value = string.Empty;
                    break;

                case CellType.Blank:
                    value = string.Empty;
                    break;

                case CellType.Boolean:
                    value = cell.BooleanCellValue;
                    break;

                case CellType.Error:
                   // The error comes back as its raw byte code.
                   value = cell.ErrorCellValue;
                    break;

                default:
                    value = string.Empty;
                    break;
            }
            return value;
        }
        public static List<IRow> GetRows(this IWorkbook workBook ,  int sheetIndex = 0)
        {
            // Walks rows the same way as loadData, but over an already open workbook, and returns
            // the rows themselves.
            var ret = new List<IRow>();

            ISheet sheet = workBook.GetSheetAt(sheetIndex);

            for (int i = 0; i <= sheet.LastRowNum; i++)
            {
                if (sheet.GetRow(i) is null) continue; //empty row
                IRow row = sheet.GetRow(i);

                ret.Add(row);
            }
            return ret;
        }
        public static List<List<string>> loadDataAsString(Stream stream, int sheetIndex = 0)
        {
            var ret = new List<List<string>>();

            ISheet sheet = GetSheet(stream, sheetIndex);

            for (int i = 0; i <= sheet.LastRowNum; i++)
            {
                if (sheet.GetRow(i) is null) continue; //empty row

                IRow row = sheet.GetRow(i);

                var values = new List<string>();
                // LastCellNum is one past the last cell's index, so each string row is as long as
                // its own row's extent, and rows can differ in length.
                for (int j = 0; j < row.LastCellNum; j++)
                {
                    // Blank cells also come back as null, so missing and blank cells both become
                    // "".
                    ICell cell = row.GetCell(j , MissingCellPolicy.RETURN_BLANK_AS_NULL);
                    if (cell is null) values.Add("");
                    else
                    {
                        values.Add(cell.ToNotNullString(""));
                    }
                }
                ret.Add(values);
            }
            return ret;
        }
        public static ISheet GetSheet(Stream stream, int sheetIndex = 0)
        {
            var workbook = WorkbookFactory.Create(stream);
            ISheet sheet = workbook.GetSheetAt(sheetIndex);

            return sheet;
        }

    }
}
