using Newtonsoft.Json;

namespace GalreRa.Model.RxApi
{
    public class ApiKeyWrapper
    {
        [JsonProperty("username")]
        public string Username { get; set; }

        [JsonProperty("password")]
        public string Password { get; set; }

        [JsonProperty("type")]
        public int Type { get; set; }

        [JsonProperty("apikey")]
        public string ApiKey { get; set; }
    }

    /// <summary>
    /// A section of the venue that an event's tickets are sold for.
    /// </summary>
    public class Block
    {
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }
    }

    /// <summary>
    /// A price category of the ticketing server.
    /// </summary>
    public class Category
    {
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }
    }
}
