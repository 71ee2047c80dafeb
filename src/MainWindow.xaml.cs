/*
 * Lets the user pick a Google OAuth client secrets JSON file, clears the local token cache, runs
 * Google's browser consent flow for the Docs, Drive and Sheets scopes, and shows the client ID,
 * client secret, access token and refresh token in text boxes. The click handler drives the flow:
 * it passes the opened file stream to GetCredentials, then reads the same file again as text to
 * get the client fields from its "installed" object. An exception from any step is shown in a
 * message box.
 */
using Google.Apis.Auth.OAuth2;
using Google.Apis.Docs.v1;
using Google.Apis.Services;
using Google.Apis.Sheets.v4;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

namespace GoogleAuthorizer
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Changing these scopes needs a new consent, which the cache cleanup in GetCredentials always forces.
        /// </summary>
        public static string[] Scopes =
            {
                DocsService.Scope.Documents,
                DocsService.Scope.Drive,
                DocsService.Scope.DriveFile,
                SheetsService.Scope.Spreadsheets
            };

        private async void Button_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                OpenFileDialog dlg = new OpenFileDialog() { DefaultExt = ".json", Filter = "JSON Files (*.json)|*.json" };
                dlg.ShowDialog();
                string filename = dlg.FileName;
                // A cancelled dialog leaves FileName empty, so nothing happens and the boxes keep
                // their earlier values.
                if (!string.IsNullOrEmpty(filename))
                {
                    fileTextBox.Text = filename;
                    using (var fs = new FileStream(dlg.FileName, FileMode.Open, FileAccess.Read))
                    {
                        // The wait cursor stays until the browser consent finishes or fails,
                        // because AuthorizeAsync waits on the user.
                        Mouse.OverrideCursor = Cursors.Wait;
                        var credentials = await GetCredentials(fs);
                        fs.Close();
                        // Only the "installed" section is mapped, so a file without that key ends
                        // up in the catch below.
                        var obj = JObject.Parse(File.ReadAllText(filename));
                        var client_info = JsonConvert.DeserializeObject<ClientInfo>(obj["installed"].ToString());
                        // The boxes are filled only when consent returned a credential and the
                        // client ID is non-empty.
                        if (credentials != null && !string.IsNullOrEmpty(client_info.ClientId))
                        {
                            clientIdTextBox.Text = client_info.ClientId;
                            clientSecretTextBox.Text = client_info.ClientSecret;
                            accessTokenTextBox.Text = credentials.Token.AccessToken;
                            refreshTokenTextBox.Text = credentials.Token.RefreshToken;
                        }
                        Mouse.OverrideCursor = null;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception skips the cursor reset inside the try, so it is reset here as well.
                Mouse.OverrideCursor = null;
                MessageBox.Show(ex.Message);
            }
        }

        private async Task<UserCredential> GetCredentials(Stream FileCredentials)
        {
            try
            {
                // Builds the Google.Apis.Auth path under roaming application data, which is the
                // folder whose cached files are cleared next.
                string credPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                credPath = credPath + "\\Google.Apis.Auth";
                if (Directory.Exists(credPath))
                {
                    // Once the cache is emptied, the broker has no stored token for "user" to
                    // reuse, so it asks for consent in the browser again.
                    CleanCache(new DirectoryInfo(credPath));
                }
                // Loads the client secrets from the stream, then waits until the user finishes
                // signing in through the browser; "user" is the key under which the token is
                // cached.
                var credential = await GoogleWebAuthorizationBroker.AuthorizeAsync(
                                    GoogleClientSecrets.Load(FileCredentials).Secrets,
                                    Scopes,
                                    "user",
                                    CancellationToken.None);
                return credential;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>Removes all files and folders in a directory</summary>
        /// <param name="directory">Directory to be cleaned</param>
        public void CleanCache(DirectoryInfo directory)
        {
            // Delete all files within the current directory
            foreach (FileInfo file in directory.GetFiles())
                file.Delete();

            // Do the same for every sub-directory
            foreach (DirectoryInfo subDirectory in directory.GetDirectories())
                subDirectory.Delete(true);
        }


    }

}
