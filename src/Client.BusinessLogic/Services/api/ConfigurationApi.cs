/*
 * Declares the ConfigurationApi class, which has no members.
 */
namespace FrontDesk.Client.BusinessLogic.Services.api
{
    public class ConfigurationApi
    {
    }
}
