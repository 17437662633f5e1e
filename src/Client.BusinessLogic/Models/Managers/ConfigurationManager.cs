/*
 * Holds the current Configuration and converts it to and from JSON with Json.NET.
 */
using Newtonsoft.Json;

namespace FrontDesk.Client.BusinessLogic.Models.Managers
{
    public class ConfigurationManager
    {
        public Configuration Configuration { get; private set; }

        public ConfigurationManager(Configuration configuration)
        {
            Configuration = configuration;
        }

        public string ConfigurationToJson() => JsonConvert.SerializeObject(Configuration);

        public void ConfigurationFromJson(string json)
        {
            // Assigns a new object, so any earlier reference to Configuration keeps the old
            // values.
            Configuration = JsonConvert.DeserializeObject<Configuration>(json);
        }
    }
}
