/*
 * Converts a file to PDF with the Spire libraries, picking a converter by the file's extension.
 * Office2Pdf sends Word, spreadsheet and presentation extensions to the matching Spire loader, and
 * any other extension to a plain-text renderer. Each converter derives an output path beside the
 * input when none is given, and returns true once the save completes. Any exception from loading,
 * reading or saving is logged through Serilog and turned into false, so callers see a failure only
 * as the return value.
 */
using Spire.Doc;
using Spire.Pdf;
using Spire.Pdf.Graphics;
using Spire.Presentation;
using Spire.Xls;
using System;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
public static class DocumentConverter
{
    public static bool Office2Pdf(this string strFileLocation, string strFileLocationOut = null)
    {
        
        FileInfo fileinfo = new FileInfo(strFileLocation);
        // A missing file or a name with no extension returns false at once, so such files never
        // reach any converter, not even the text one.
        if (!fileinfo.Exists || fileinfo.Extension.IsNullOrEmpty())
        {
            return false;
        }
        // Any extension not listed in the cases below, such as ".csv" or ".log", is read as plain
        // text.
        switch (fileinfo.Extension.ToLowerCase())
        {
            case ".doc":
            case ".docx":
                {
                    return Doc2Pdf(strFileLocation, strFileLocationOut);
                }
            case ".xls":
            case ".xlsx":
                {
                    return Xls2Pdf(strFileLocation, strFileLocationOut);
                }
            case ".ppt":
            case ".pptx":
                {
                    return Ppt2Pdf(strFileLocation, strFileLocationOut);
                }
            default:
                {
                    return Text2Pdf(strFileLocation, strFileLocationOut);
                }
        }
    }
    public static bool Doc2Pdf(this string strFileLocation, string strFileLocationOut = null)
    {
        try
        {
            
            using Spire.Doc.Document doc = new Spire.Doc.Document();
            if (strFileLocationOut.IsNullOrEmpty())
            {
                // The pattern matches the file name's last extension, so "a.b/report.v2.docx"
                // becomes "a.b/report.v2.pdf".
                Match m = Regex.Match(strFileLocation, @"\.[^.\\/]*$");
                // With no extension on the file name, ".pdf" is appended instead.
                if (m.Groups[0].Value.IsNullOrEmpty())
                    strFileLocationOut = strFileLocation + ".pdf";
                else strFileLocationOut = strFileLocation.Substring(0, m.Index) + ".pdf";
            }
            // Loading must come before saving. A file that Spire cannot open throws here and ends
            // up as false via the catch.
            doc.LoadFromFile(strFileLocation);
            doc.SaveToFile(strFileLocationOut, Spire.Doc.FileFormat.PDF);

            return true;
        }
        catch (Exception ex)
        {
            // The full exception text, stack included, goes to the log, while the caller gets only
            // false.
            Serilog.Log.Error("Convert PDF Error:" + ex.ToString());
            return false;
        }
    }

    public static bool Xls2Pdf(this string strFileLocation, string strFileLocationOut = null)
    {
        try
        {
            // The output path is derived the same way as in Doc2Pdf, so "data/book.xlsx" gives
            // "data/book.pdf" and a name with no extension gets ".pdf" appended.
            if (strFileLocationOut.IsNullOrEmpty())
            {
                Match m = Regex.Match(strFileLocation, @"\.[^.\\/]*$");
                if (m.Groups[0].Value.IsNullOrEmpty())
                    strFileLocationOut = strFileLocation + ".pdf";
                else strFileLocationOut = strFileLocation.Substring(0, m.Index) + ".pdf";
            }
            using Spire.Xls.Workbook excel = new Spire.Xls.Workbook();
            excel.LoadFromFile(strFileLocation);
            excel.SaveToFile(strFileLocationOut, Spire.Xls.FileFormat.PDF);

            return true;
        }
        catch (Exception ex)
        {
            Serilog.Log.Error("Convert PDF Error:" + ex.ToString());
            return false;
        }
    }
    public static bool Ppt2Pdf(this string strFileLocation, string strFileLocationOut = null)
    {
        try
        {
            // The same output-path rule applies as in Doc2Pdf; this runs before the presentation
            // object is created.
            if (strFileLocationOut.IsNullOrEmpty())
            {
                Match m = Regex.Match(strFileLocation, @"\.[^.\\/]*$");
                if (m.Groups[0].Value.IsNullOrEmpty())
                    strFileLocationOut = strFileLocation + ".pdf";
                else strFileLocationOut = strFileLocation.Substring(0, m.Index) + ".pdf";
            }
            using Spire.Presentation.Presentation ppt = new Spire.Presentation.Presentation();
            ppt.LoadFromFile(strFileLocation);
            ppt.SaveToFile(strFileLocationOut, Spire.Presentation.FileFormat.PDF);

            return true;
        }
        catch (Exception ex)
        {
            Serilog.Log.Error("Convert PDF Error:" + ex.ToString());
            return false;
        }
    }
    public static bool Text2Pdf(this string strFileLocation, string strFileLocationOut = null)
    {
        try
        {
            if (strFileLocationOut.IsNullOrEmpty())
            {
                // The same output-path rule applies: "notes.txt" gives "notes.pdf".
                Match m = Regex.Match(strFileLocation, @"\.[^.\\/]*$");
                if (m.Groups[0].Value.IsNullOrEmpty())
                    strFileLocationOut = strFileLocation + ".pdf";
                else strFileLocationOut = strFileLocation.Substring(0, m.Index) + ".pdf";
            }
            // The whole file is read into memory as one string, using File.ReadAllText's default
            // encoding detection.
            string content = File.ReadAllText(strFileLocation);
            using PdfDocument document = new PdfDocument();
            PdfSection section = document.Sections.Add();
            PdfPageBase page = section.Pages.Add();
            // The text is set in 11-point Helvetica with 20-point line spacing.
            PdfFont font = new PdfFont(PdfFontFamily.Helvetica, 11);
            PdfStringFormat format = new PdfStringFormat();
            format.LineSpacing = 20f;
            PdfBrush brush = PdfBrushes.Black;
            PdfTextWidget textWidget = new PdfTextWidget(content, font, brush);
            float y = 0;
            PdfTextLayout textLayout = new PdfTextLayout();
            // Paginate layout with FitPage lets text longer than the first page carry on to
            // further pages rather than being cut off.
            textLayout.Break = PdfLayoutBreakType.FitPage;
            textLayout.Layout = PdfLayoutType.Paginate;
            // The bounds start at the top-left of the page's client area and span its full size. y
            // stays 0, so there is no top offset.
            RectangleF bounds = new RectangleF(new PointF(0, y), page.Canvas.ClientSize);
            textWidget.StringFormat = format;
            textWidget.Draw(page, bounds, textLayout);
            document.SaveToFile(strFileLocationOut, Spire.Pdf.FileFormat.PDF);
            return true;
        }
        catch (Exception ex)
        {
            // Conversion errors, including an unreadable input file, are logged and reported as
            // false.
            Serilog.Log.Error("Convert PDF Error:" + ex.ToString());
            return false;
        }
    }
}
