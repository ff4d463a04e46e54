// Stands in for the PDF conversion engine inside Spire.Doc / Spire.Xls / Spire.Presentation / Spire.Pdf:
// the work is handed to LibreOffice (soffice --headless --convert-to pdf).
using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;

namespace Spire
{
    internal static class SofficeConverter
    {
        // Returns the full path of an existing input file; throws for a missing one.
        public static string CheckInput(string fileName)
        {
            string path = Path.GetFullPath(fileName);
            if (!File.Exists(path)) throw new FileNotFoundException("File not found: " + path, path);
            return path;
        }

        public static void ToPdf(string input, string output)
        {
            string root = Path.Combine(Path.GetTempPath(), "soffice-" + Guid.NewGuid().ToString("N"));
            string outDir = Path.Combine(root, "out");
            Directory.CreateDirectory(outDir);
            try
            {
                // Needs soffice on the PATH, unlike Spire, which converts in-process.
                ProcessStartInfo psi = new ProcessStartInfo("soffice");
                psi.UseShellExecute = false;
                psi.RedirectStandardOutput = true;
                psi.RedirectStandardError = true;
                psi.ArgumentList.Add("--headless");
                psi.ArgumentList.Add("-env:UserInstallation=" + new Uri(Path.Combine(root, "profile")).AbsoluteUri);
                psi.ArgumentList.Add("--convert-to");
                psi.ArgumentList.Add("pdf");
                psi.ArgumentList.Add("--outdir");
                psi.ArgumentList.Add(outDir);
                psi.ArgumentList.Add(Path.GetFullPath(input));
                string log;
                using (Process p = Process.Start(psi))
                {
                    Task<string> err = p.StandardError.ReadToEndAsync();
                    log = p.StandardOutput.ReadToEnd();
                    p.WaitForExit();
                    log += err.Result;
                }
                string[] pdfs = Directory.GetFiles(outDir, "*.pdf");
                if (pdfs.Length == 0) throw new InvalidOperationException("soffice produced no PDF for " + input + ": " + log);
                File.Move(pdfs[0], Path.GetFullPath(output), true);
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }
    }
}
