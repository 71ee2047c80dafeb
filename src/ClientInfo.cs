/*
 * Maps the client_id and client_secret JSON fields onto the two string properties.
 */
using Newtonsoft.Json;

namespace GoogleAuthorizer
{
    public class ClientInfo
    {
        [JsonProperty("client_id")]
        public string ClientId { get; set; }

        [JsonProperty("client_secret")]
        public string ClientSecret { get; set; }
    }
}
