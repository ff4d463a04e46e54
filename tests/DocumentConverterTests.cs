/*
 * Tests the Office2Pdf string extension end to end: office files and plain text become PDFs, whose
 * text is read back with pdftotext. Each instance works in its own temp folder, which Dispose
 * removes.
 */
using System.Diagnostics;
using Xunit;

public class DocumentConverterTests : IDisposable
{
    readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "pdfs" + Guid.NewGuid().ToString("N"))).FullName;

    public void Dispose() => Directory.Delete(dir, true);

    static string PdfText(string pdf)
    {
        // Checks the %PDF header first; the '-' argument makes pdftotext write the text to
        // standard output.
        Assert.Equal("%PDF"u8.ToArray(), File.ReadAllBytes(pdf)[..4]);
        var psi = new ProcessStartInfo("pdftotext") { RedirectStandardOutput = true };
        psi.ArgumentList.Add(pdf);
        psi.ArgumentList.Add("-");
        using var p = Process.Start(psi);
        string text = p.StandardOutput.ReadToEnd();
        p.WaitForExit();
        return text;
    }

    [Theory]
    [InlineData("memo.docx", "Quokka marmalade sonata")]
    [InlineData("sheet.xlsx", "Axolotl Zucchini Pelican 42")]
    [InlineData("slides.pptx", "Narwhal tangerine glacier")]
    public void OfficeFileBecomesPdfAtTheGivenPath(string fixture, string words)
    {
        string pdf = Path.Combine(dir, "out.pdf");
        Assert.True(Path.Combine(AppContext.BaseDirectory, "fixtures", fixture).Office2Pdf(pdf));
        string text = PdfText(pdf);
        foreach (string word in words.Split(' '))
            Assert.Contains(word, text);
    }

    [Fact]
    public void OtherExtensionIsReadAsTextAndLandsNextToTheFile()
    {
        string folder = Directory.CreateDirectory(Path.Combine(dir, "v1.2")).FullName;
        string file = Path.Combine(folder, "notes.v2.log");
        File.WriteAllText(file, "Wombat lantern\nbriskly humming");
        // Without an output path, the PDF lands next to the file with only the last extension
        // replaced, so notes.v2.log becomes notes.v2.pdf. Dots in the folder name do not matter.
        Assert.True(file.Office2Pdf());
        string text = PdfText(Path.Combine(folder, "notes.v2.pdf"));
        Assert.Contains("Wombat lantern", text);
        Assert.Contains("briskly humming", text);
        File.Copy(Path.Combine(AppContext.BaseDirectory, "fixtures", "memo.docx"), Path.Combine(folder, "memo.v2.docx"));
        Assert.True(Path.Combine(folder, "memo.v2.docx").Office2Pdf());
        Assert.Contains("Quokka", PdfText(Path.Combine(folder, "memo.v2.pdf")));
    }

    /// <summary>
    /// A missing file, a file with no extension and a damaged workbook each give false and leave no
    /// PDF behind.
    /// </summary>
    [Theory]
    [InlineData("missing.docx", null)]
    [InlineData("noextension", "Wombat")]
    [InlineData("broken.xlsx", "PK\u0003\u0004garbage")]
    public void MissingBareOrUnreadableFileGivesFalse(string name, string content)
    {
        string file = Path.Combine(dir, name);
        if (content != null)
            File.WriteAllText(file, content);
        string pdf = Path.Combine(dir, "out.pdf");
        Assert.False(file.Office2Pdf(pdf));
        Assert.False(File.Exists(pdf));
    }
}
