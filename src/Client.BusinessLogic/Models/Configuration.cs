/*
 * Holds the client's settings, which so far are only the printer name.
 */
namespace FrontDesk.Client.BusinessLogic.Models
{
    public class Configuration
    {
        // Empty: the system's default printer.
        public string Printer { get; set; }
    }
}
