// Stands in for Spire.Doc's Document: LoadFromFile/SaveToFile(path, FileFormat.PDF), converted by LibreOffice.
namespace Spire.Doc
{
    public enum FileFormat { PDF }

    public class Document : System.IDisposable
    {
        private string source;

        public void LoadFromFile(string fileName)
        {
            source = SofficeConverter.CheckInput(fileName);
        }

        public void SaveToFile(string fileName, FileFormat fileFormat)
        {
            SofficeConverter.ToPdf(source, fileName);
        }

        // Holds no file or native handle, so there is nothing to release.
        public void Dispose() { }
    }
}

// DocumentConverter only names this namespace in a using; an empty one is not emitted, so it holds a placeholder.
namespace Spire.Doc.Documents
{
    internal static class Placeholder { }
}
