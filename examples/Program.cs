using System;
using System.IO;
using ApiClient;
using Newtonsoft.Json.Linq;

/// <summary>
/// What a host program does with the library: a GET through NpClient, then an account reply read
/// with UserAccount.Parse. Usage: Example BASE_URL PATH ACCOUNT_XML_FILE
/// </summary>
internal static class Program
{
    private static int Main(string[] args)
    {
        if (args.Length != 3)
        {
            Console.WriteLine("usage: Example BASE_URL PATH ACCOUNT_XML_FILE");
            return 2;
        }
        try
        {
            NpClient client = new NpClient(new RestRequestExecutor(args[0]));
            JObject reply = client.GetAsync<JObject>(args[1]).Result;
            Console.WriteLine(reply != null ? reply.ToString() : "error: " + client.GetLastError().Message);
        }
        catch (Exception e)
        {
            Console.WriteLine("the REST client could not run: " + e.GetBaseException().Message);
        }

        UserAccount account = UserAccount.Parse(File.ReadAllText(args[2]));
        foreach (LicenseInfo license in account.Licenses ?? new System.Collections.Generic.List<LicenseInfo>())
        {
            Console.WriteLine(license);
        }
        Console.WriteLine(account.ExternalAccount != null ? account.ExternalAccount.ToString() : "no external account");
        return 0;
    }
}
