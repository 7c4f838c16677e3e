/*
 * Feeds XML replies to UserAccount.Parse to check how child elements map to its properties, that
 * absent elements leave defaults and unknown values are skipped, and that malformed XML or values
 * that cannot be converted raise exceptions.
 */
using System.Linq;
using ApiClient;
using Xunit;

public class UserAccountTests
{
    /// <summary>
    /// 5000000000 is above the int range, so licence ids have to be read as long; the two
    /// activation values differ in case, true and False.
    /// </summary>
    private const string Account =
        "<Reply><UserName>kim</UserName><LoginName>kim@example.org</LoginName><UserCenter>3</UserCenter>" +
        "<Roles><Role>1</Role><Role>7</Role></Roles><AuthType>Otp</AuthType>" +
        "<Licenses><License><licenseId>5000000000</licenseId><activation>true</activation></License>" +
        "<License><licenseId>12</licenseId><activation>False</activation></License></Licenses>" +
        "<ExternalAccount><authProviderCode>steam</authProviderCode><externalAccountKey>k1</externalAccountKey>" +
        "<externalAccountName>Kim</externalAccountName><createStatus>Created</createStatus></ExternalAccount></Reply>";

    [Fact]
    public void ParseReadsLicencesAndExternalAccount()
    {
        UserAccount account = UserAccount.Parse(Account);

        Assert.Equal("kim", account.UserName);
        Assert.Equal(3, account.UserCenter);
        Assert.Equal(new[] { 1, 7 }, account.Roles);
        Assert.Equal(Gaffeine.Data.Enums.SecondaryAuthType.Otp, account.AuthType);
        Assert.Equal(new[] { 5000000000L, 12L }, account.Licenses.Select(l => l.LinceseId));
        Assert.Equal(new[] { true, false }, account.Licenses.Select(l => l.Activation));
        Assert.Equal("steam", account.ExternalAccount.AuthProviderCode);
        Assert.Equal("Kim", account.ExternalAccount.ExternalAccountName);
        Assert.Equal(Gaffeine.Data.Models.NPData.ExternalAccountCreateStatus.Created, account.ExternalAccount.CreateStatus);
    }

    [Fact]
    public void MissingElementsKeepDefaultsAndUnknownAuthTypeIsIgnored()
    {
        // Carrier pigeon matches no SecondaryAuthType, so AuthType stays None, and the unknown
        // Extra element is not an error.
        UserAccount account = UserAccount.Parse("<Reply><AuthType>Carrier pigeon</AuthType><Extra>1</Extra></Reply>");

        // With no Licenses or ExternalAccount element, those properties stay null rather than
        // empty.
        Assert.Null(account.Licenses);
        Assert.Null(account.ExternalAccount);
        Assert.Equal(0, account.UserCenter);
        Assert.Equal(Gaffeine.Data.Enums.SecondaryAuthType.None, account.AuthType);
    }

    [Fact]
    public void BadTextThrows()
    {
        Assert.ThrowsAny<System.Xml.XmlException>(() => UserAccount.Parse("not xml"));
        Assert.ThrowsAny<System.FormatException>(() => UserAccount.Parse("<Reply><Licenses><License><licenseId>x</licenseId></License></Licenses></Reply>"));
        // The test expects 1 to be rejected as an activation value rather than read as true.
        Assert.ThrowsAny<System.FormatException>(() => UserAccount.Parse("<Reply><Licenses><License><activation>1</activation></License></Licenses></Reply>"));
    }
}
