// Stand-in for the NuGet packages Google.Apis.Docs.v1 and Google.Apis.Sheets.v4, which the
// registry here does not serve. It holds only the scopes that MainWindow.Scopes asks for.
namespace Google.Apis.Docs.v1
{
    public class DocsService
    {
        public static class Scope
        {
            public static string Documents = "https://www.googleapis.com/auth/documents";

            public static string Drive = "https://www.googleapis.com/auth/drive";

            public static string DriveFile = "https://www.googleapis.com/auth/drive.file";
        }
    }
}

namespace Google.Apis.Sheets.v4
{
    public class SheetsService
    {
        public static class Scope
        {
            public static string Spreadsheets = "https://www.googleapis.com/auth/spreadsheets";
        }
    }
}
