/*
 * Prints a string as one page of 12-point sans-serif text on the configured printer or the system
 * default, optionally without the printing status dialog.
 */
using System.Drawing;
using System.Drawing.Printing;
using FrontDesk.Client.BusinessLogic.Services.Interfaces;

namespace FrontDesk.Client.BusinessLogicExtended
{
    public class PrintingService : IPrintingService
    {
        private readonly bool _silent;
        private readonly string _printer;

        public PrintingService(bool silent, string printer)
        {
            _silent = silent;
            _printer = printer;
        }

        public void Print(string text)
        {
            using (var document = new PrintDocument())
            using (var font = new Font(FontFamily.GenericSansSerif, 12))
            {
                // Null or empty leaves the document's default printer, as Configuration.Printer
                // documents.
                if (!string.IsNullOrEmpty(_printer))
                {
                    document.PrinterSettings.PrinterName = _printer;
                }

                if (_silent)
                {
                    // StandardPrintController prints without the status dialog that the default
                    // controller can show.
                    document.PrintController = new StandardPrintController();
                }

                // DrawString wraps the text inside the margins; HasMorePages is never set, so text
                // past one page is not printed.
                document.PrintPage += (sender, e) => e.Graphics.DrawString(text, font, Brushes.Black, e.MarginBounds);
                // Print returns after the page handler has run, so the using blocks can dispose
                // the font right after.
                document.Print();
            }
        }
    }
}
