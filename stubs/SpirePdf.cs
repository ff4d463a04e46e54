// Stands in for Spire.Pdf's PdfDocument and the text-drawing types Text2Pdf uses; the drawn text
// is collected and turned into a PDF by LibreOffice.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using Spire.Pdf.Graphics;

namespace Spire.Pdf
{
    public enum FileFormat { PDF }

    public class PdfDocument : IDisposable
    {
        public PdfSectionCollection Sections { get; } = new PdfSectionCollection();

        /// <summary>
        /// fileFormat is ignored, and all pages' text is joined with newlines for LibreOffice to
        /// lay out, so fonts, positions and page breaks are lost. Spire.Pdf saves the pages as
        /// drawn.
        /// </summary>
        public void SaveToFile(string fileName, FileFormat fileFormat)
        {
            string text = string.Join("\n", Sections.SelectMany(s => s.Pages).SelectMany(p => p.Texts));
            string txt = Path.Combine(Path.GetTempPath(), "pdftext-" + Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllText(txt, text, new UTF8Encoding(false));
            try
            {
                SofficeConverter.ToPdf(txt, fileName);
            }
            finally
            {
                File.Delete(txt);
            }
        }

        // Holds no file or native handle, so there is nothing to release.
        public void Dispose() { }
    }

    public class PdfSectionCollection : List<PdfSection>
    {
        public PdfSection Add()
        {
            PdfSection section = new PdfSection();
            Add(section);
            return section;
        }
    }

    public class PdfSection
    {
        public PdfPageCollection Pages { get; } = new PdfPageCollection();
    }

    public class PdfPageCollection : List<PdfPageBase>
    {
        public PdfPageBase Add()
        {
            PdfPageBase page = new PdfPageBase();
            Add(page);
            return page;
        }
    }

    public class PdfPageBase
    {
        public PdfCanvas Canvas { get; } = new PdfCanvas();
        public List<string> Texts { get; } = new List<string>();
    }
}

namespace Spire.Pdf.Graphics
{
    public class PdfCanvas
    {
        // A4 (595 x 842 pt) less 40 pt margins on each side.
        public SizeF ClientSize { get; } = new SizeF(515, 762);
    }

    public enum PdfFontFamily { Helvetica }

    public class PdfFont
    {
        public PdfFont(PdfFontFamily family, float size)
        {
            Family = family;
            Size = size;
        }

        public PdfFontFamily Family { get; }
        public float Size { get; }
    }

    public class PdfStringFormat
    {
        public float LineSpacing { get; set; }
    }

    public class PdfBrush
    {
        public PdfBrush(Color color)
        {
            Color = color;
        }

        public Color Color { get; }
    }

    public static class PdfBrushes
    {
        public static PdfBrush Black { get; } = new PdfBrush(Color.Black);
    }

    public enum PdfLayoutBreakType { FitPage }

    public enum PdfLayoutType { Paginate }

    public class PdfTextLayout
    {
        public PdfLayoutBreakType Break { get; set; }
        public PdfLayoutType Layout { get; set; }
    }

    public class PdfTextWidget
    {
        public PdfTextWidget(string text, PdfFont font, PdfBrush brush)
        {
            Text = text;
            Font = font;
            Brush = brush;
        }

        public string Text { get; }
        public PdfFont Font { get; }
        public PdfBrush Brush { get; }
        public PdfStringFormat StringFormat { get; set; }

        /// <summary>
        /// Only records the text and ignores bounds, layout, font and brush, whereas Spire.Pdf
        /// draws the text within the bounds.
        /// </summary>
        public void Draw(PdfPageBase page, RectangleF bounds, PdfTextLayout layout)
        {
            page.Texts.Add(Text);
        }
    }
}
