/*
 * Tests BrowserWindowVm: change notification fires once per real change, and PrintCommand produces
 * printed output. The print test sends a unique text to a printer named "Reception", then polls
 * the PDF folder in the user profile for up to a minute. It looks for a PDF written since the
 * start whose text, read with pdftotext, contains that text. This relies on such a printer writing
 * PDFs there and on pdftotext being on the path.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using FrontDesk.Client.BusinessLogicExtended;
using FrontDesk.Client.ReceptionApp.ViewModels;
using Xunit;

namespace FrontDesk.Client.Tests
{
    public class BrowserWindowVmTests
    {
        [Fact]
        public void PropertyChangedOnlyWhenValueChanges()
        {
            var vm = new BrowserWindowVm();
            var changed = new List<string>();
            vm.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

            // The second, equal assignment must raise nothing, so exactly one property name is
            // expected.
            vm.Url = "https://reception.example/";
            vm.Url = "https://reception.example/";

            Assert.Equal(new[] { nameof(BrowserWindowVm.Url) }, changed);
        }

        [Fact]
        public void PrintCommandPrintsOnConfiguredPrinter()
        {
            // The random GUID keeps PDFs from earlier runs from matching.
            string text = "Reception " + Guid.NewGuid().ToString("N");
            string pdfFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
            // Starting one second early still counts a PDF whose coarse timestamp falls in the
            // same second.
            DateTime start = DateTime.Now.AddSeconds(-1);
            var vm = new BrowserWindowVm(new PrintingService(true, "Reception"));

            vm.PrintCommand.Execute(text);

            var watch = Stopwatch.StartNew();
            while (!PrintedPdfs(pdfFolder, start).Any(pdf => PdfText(pdf).Contains(text)))
            {
                // Fails the test once a minute has passed without a matching PDF.
                Assert.True(watch.Elapsed < TimeSpan.FromMinutes(1), "no PDF with the text in " + pdfFolder);
                Thread.Sleep(500);
            }
        }

        private static IEnumerable<string> PrintedPdfs(string folder, DateTime since) =>
            Directory.Exists(folder)
                ? Directory.GetFiles(folder, "*.pdf").Where(pdf => File.GetLastWriteTime(pdf) >= since)
                : Enumerable.Empty<string>();

        private static string PdfText(string pdf)
        {
            // The "-" output argument makes pdftotext write the text to standard output.
            var pdftotext = Process.Start(new ProcessStartInfo("pdftotext", "\"" + pdf + "\" -")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            });
            // Output is read to the end before waiting, so a full pipe cannot stall the child.
            string text = pdftotext.StandardOutput.ReadToEnd();
            pdftotext.WaitForExit();
            return text;
        }
    }
}
