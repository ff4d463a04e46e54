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
