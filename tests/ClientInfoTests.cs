/*
 * Parses a sample client JSON, takes its "installed" section and deserializes it into ClientInfo,
 * then checks the client ID and secret come through. Extra keys such as auth_uri and redirect_uris
 * must not stop deserialization.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace GoogleAuthorizer.Tests
{
    public class ClientInfoTests
    {
        /// <summary>
        /// Reads a client file the way MainWindow.Button_Click does, keys ClientInfo doesn't map included.
        /// </summary>
        [Fact]
        public void InstalledSectionGivesClientIdAndSecret()
        {
            var obj = JObject.Parse(@"{
                ""installed"": {
                    ""client_id"": ""1234-abc.apps.googleusercontent.com"",
                    ""client_secret"": ""s3cr3t"",
                    ""auth_uri"": ""https://accounts.google.com/o/oauth2/auth"",
                    ""redirect_uris"": [ ""http://localhost"" ]
                }
            }");

            // The section is turned back into JSON text for the typed deserialize; a file without
            // "installed" would make this indexer return null and fail here.
            var client_info = JsonConvert.DeserializeObject<ClientInfo>(obj["installed"].ToString());

            Assert.Equal("1234-abc.apps.googleusercontent.com", client_info.ClientId);
            Assert.Equal("s3cr3t", client_info.ClientSecret);
        }
    }
}
