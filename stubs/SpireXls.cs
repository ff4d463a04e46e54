// Stands in for Spire.Xls's Workbook: LoadFromFile/SaveToFile(path, FileFormat.PDF), converted by LibreOffice.
namespace Spire.Xls
{
    public enum FileFormat { PDF }

    public class Workbook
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
    }
}
