// Stands in for Spire.Presentation's Presentation: LoadFromFile/SaveToFile(path, FileFormat.PDF), converted by LibreOffice.
namespace Spire.Presentation
{
    public enum FileFormat { PDF }

    public class Presentation : System.IDisposable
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
