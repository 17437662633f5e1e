/*
 * Contract for printing plain text, which PrintingService fulfils with System.Drawing printing.
 */
namespace FrontDesk.Client.BusinessLogic.Services.Interfaces
{
    public interface IPrintingService
    {
        void Print(string text);
    }
}
