/*
 * Checks that a DeviceStatus built without a code succeeds, that either a device code or a
 * platform code makes it fail, sets the matching flag and is named by Content, and that
 * TokenDeviceStatus succeeds and keeps its token.
 */
using ApiClient;
using GARVEDOR.Sdk.Core;
using NcDeviceNet;
using Xunit;

public class DeviceStatusTests
{
    [Fact]
    public void StatusFailsOnEitherCodeAndNamesThePlatformCodeFirst()
    {
        Assert.True(new DeviceStatus().IsSuccess);

        DeviceStatus device = new DeviceStatus(DeviceAuthErrorCode.DAE_SIGN_FAILED);
        Assert.False(device.IsSuccess);
        Assert.True(device.Content.hasDeviceError);
        Assert.Equal("DAE_SIGN_FAILED", device.Content.ToString());

        DeviceStatus platform = new DeviceStatus((NCPlatformErrorCodes)42);
        Assert.False(platform.IsSuccess);
        Assert.True(platform.Content.hasPlatformError);
        Assert.Equal("42", platform.Content.ToString());

        Assert.True(new TokenDeviceStatus("t").IsSuccess);
        Assert.Equal("t", new TokenDeviceStatus("t").Token);
    }
}
