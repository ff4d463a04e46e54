/*
 * Round-trips workbooks through ExcelWriter and ExcelReader on NPOI's XSSF format. StockBook
 * builds a two-sheet book and returns its bytes with the temp path that WriteDocumentMultiSheet
 * reports. The tests reload those bytes to check values, merges, fonts, formulas and gaps. Text
 * flattens the rows that were read, splitting rows by '/' and cells by '|'.
 */
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;
using Sytevo.CommonLib.Excel;
using Xunit;

public class ExcelTests
{
    public class Item
    {
        public string Name { get; set; }
        public int Qty { get; set; }
    }

    static readonly List<Item> Items = new List<Item> { new Item { Name = "pen", Qty = 2 }, new Item { Name = "ink", Qty = 5 } };

    // Title A1:C1, headers A2:A3 and B2:B3, items in rows 4-5, SUM in B6:C6; a second sheet has a gap at B1 and no row 2.
    static async Task<(byte[] bytes, string path)> StockBook()
    {
        var wb = new XSSFWorkbook();
        var sheet = wb.CreateSheet("Stock");
        ExcelWriter.WriteRow(wb, sheet, 0, "Stock", 2);
        ExcelWriter.WriteTableHeader(wb, sheet, 1, 0, new[] { "Item", "Qty" }, rowSpan: 1);
        for (int i = 0; i < Items.Count; i++)
        {
            var row = ExcelWriter.GetRow(wb, sheet, 3 + i);
            row.CreateCell(0).SetCellValue(Items[i].Name);
            row.CreateCell(1).SetCellValue(Items[i].Qty);
        }
        ExcelWriter.WriteCell(wb, sheet, "SUM(B4:B5)", new CellRangeAddress(5, 5, 1, 2), cellType: CellType.Formula);
        var notes = wb.CreateSheet("Notes");
        ExcelWriter.GetRow(wb, notes, 0).CreateCell(0).SetCellValue("a");
        ExcelWriter.GetRow(wb, notes, 0).CreateCell(2).SetCellValue("c");
        ExcelWriter.GetRow(wb, notes, 2).CreateCell(1).SetCellValue("b");
        var ms = new MemoryStream();
        // The returned path lies under wwwroot/tmp in the working directory, and the file there is
        // already gone when the call returns.
        var path = await new ExcelWriter().WriteDocumentMultiSheet(ms, wb);
        return (ms.ToArray(), path);
    }

    static string Text(List<List<string>> rows) => string.Join("/", rows.Select(r => string.Join("|", r)));

    /// <summary>
    /// Looks for any file left in wwwroot/tmp whose first sheet has the given name; files that do
    /// not open as workbooks count as no match.
    /// </summary>
    static bool LeftInTmp(string sheetName)
    {
        var dir = Path.Combine(Directory.GetCurrentDirectory(), "wwwroot", "tmp");
        return Directory.Exists(dir) && Directory.GetFiles(dir).Any(f =>
        {
            try { using var s = File.OpenRead(f); return ExcelReader.GetSheet(s).SheetName == sheetName; }
            catch (Exception) { return false; }
        });
    }

    [Fact]
    public async Task WrittenFileReadsBackAsText()
    {
        var path = Path.Combine(Path.GetTempPath(), "excel-" + Guid.NewGuid().ToString("N") + ".xlsx");
        try
        {
            // Keys name and QTY still fill the Name and Qty columns, so keys match properties
            // ignoring case. An empty string means no error.
            var error = await new ExcelWriter().WriteDocumentToFile(path, new[] { "Item", "Qty" }, new[] { "name", "QTY" }, Items, "Stock");

            Assert.Equal("", error);
            using var s = File.OpenRead(path);
            Assert.Equal("Item|Qty/pen|2/ink|5", Text(ExcelReader.loadDataAsString(s)));
        }
        finally { File.Delete(path); }
    }

    [Fact]
    public async Task ReaderWalksRowsAndSheets()
    {
        var (bytes, path) = await StockBook();

        Assert.StartsWith(Path.Combine(Directory.GetCurrentDirectory(), "wwwroot", "tmp"), path);
        Assert.False(File.Exists(path));
        var wb = ExcelReader.GetWorkbook(new MemoryStream(bytes));
        var rows = wb.GetRows();
        Assert.Equal("Stock", rows[0].GetCellValue("A"));
        // Workbook row 3 was never created, so GetRows gives five rows. Numbers read back as
        // double, and without the workbook B1 (inside the title merge) and formula cell B6 both
        // read as empty.
        Assert.Equal(new object[] { "", "Qty", 2.0, 5.0, "" }, rows.Select(r => r.GetCellValue("B")));
        Assert.Equal(new[] { "A1:C1", "A2:A3", "B2:B3", "B6:C6" }, Enumerable.Range(0, wb.GetSheetAt(0).NumMergedRegions).Select(i => wb.GetSheetAt(0).GetMergedRegion(i).FormatAsString()).OrderBy(r => r));
        Assert.Equal("Notes", ExcelReader.GetSheet(new MemoryStream(bytes), 1).SheetName);
        double Points(int row, int col) => wb.GetSheetAt(0).GetRow(row).GetCell(col).CellStyle.GetFont(wb).FontHeightInPoints;
        Assert.Equal((16.0, 12.0, 12.0), (Points(0, 0), Points(1, 0), Points(5, 1)));
    }

    [Fact]
    public async Task FormulaIsEvaluatedOnlyWithTheWorkbook()
    {
        var wb = ExcelReader.GetWorkbook(new MemoryStream((await StockBook()).bytes));
        var sheet = wb.GetSheetAt(0);

        Assert.Equal("", sheet.GetCellValue("B6"));
        // With the workbook, the formula is evaluated: SUM(B4:B5) is 2 + 5 = 7.
        Assert.Equal(7.0, sheet.GetCellValue("B6", wb));
    }

    [Fact]
    public async Task MergedCellReadsTheTopLeftValue()
    {
        var wb = ExcelReader.GetWorkbook(new MemoryStream((await StockBook()).bytes));
        var row = wb.GetSheetAt(0).GetRow(5);
        var plain = wb.GetSheetAt(0).GetRow(3).GetCell(1);

        // C6 lies in the merge B6:C6, so the lookup gives the B6 cell object; a cell outside any
        // merge maps to itself.
        Assert.Same(row.GetCell(1), ExcelReader.GetFirstCellInMergedRegionContainingCell(row.GetCell(2)));
        Assert.Same(plain, ExcelReader.GetFirstCellInMergedRegionContainingCell(plain));
        Assert.Equal(7.0, row.GetCellValue("C", wb));
    }

    [Fact]
    public async Task RowWithAGapKeepsColumnsAsTextButShiftsAsCells()
    {
        var bytes = (await StockBook()).bytes;

        // Notes has A1, C1 and B3 and no row 2. As text, the gap becomes an empty column and the
        // missing row is skipped. As cells, only existing ones appear, so positions shift.
        Assert.Equal("a||c/|b", Text(ExcelReader.loadDataAsString(new MemoryStream(bytes), 1)));
        var cells = ExcelReader.loadData(new MemoryStream(bytes), 1);
        Assert.Equal(new[] { "a", "c" }, cells[0].Select(c => c.StringCellValue));
        Assert.Equal(1, cells[1][0].ColumnIndex);
    }

    [Fact]
    public async Task StreamWritesFillMissingValuesWithEmptyCellsAndRemoveTheirTempFile()
    {
        // A random 30-character name fits Excel's 31-character sheet-name limit and lets LeftInTmp
        // match only this test's files.
        var sheetName = Guid.NewGuid().ToString("N").Substring(0, 30);
        var ms = new MemoryStream();
        // Item has no Missing property, so that column stays empty. The width list sets column A
        // to 20 * WidthUnit, which reads back as 20 * 256.
        var error = await new ExcelWriter().WriteDocumentStream(ms, new[] { "Item", "Note" }, new[] { "Name", "Missing" }, Items, sheetName, new List<int> { 20 * ExcelWriter.WidthUnit });

        Assert.Equal("", error);
        Assert.False(LeftInTmp(sheetName));
        var bytes = ms.ToArray();
        Assert.Equal("Item|Note/pen|/ink|", Text(ExcelReader.loadDataAsString(new MemoryStream(bytes))));
        Assert.Equal(20 * 256, ExcelReader.GetSheet(new MemoryStream(bytes)).GetColumnWidth(0));

        ms = new MemoryStream();
        // In the object rows, the third value of the first row is written beyond the two headers,
        // null gives an empty cell, and true reads back as True.
        await new ExcelWriter().WriteDocumentStream(ms, new[] { "A", "B" }, new List<List<object>> { new List<object> { 1, null, "x" }, new List<object> { true } }, sheetName);

        Assert.False(LeftInTmp(sheetName));
        Assert.Equal("A|B/1||x/True", Text(ExcelReader.loadDataAsString(ms)));
    }
}
