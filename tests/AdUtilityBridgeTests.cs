using AudienceNetwork.Utility;
using Xunit;

// Engine state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class AdUtilityBridgeTests
{
    [Fact]
    public void InstanceIsTheAndroidBridgeAndGivesTheSizes()
    {
        Assert.IsType<AdUtilityBridgeAndroid>(AdUtilityBridge.Instance);
        Assert.Equal(new double[] { 2208, 1242, 1104, 621 }, new[] { AdUtilityBridge.Instance.deviceWidth(), AdUtilityBridge.Instance.deviceHeight(), AdUtilityBridge.Instance.width(), AdUtilityBridge.Instance.height() });
    }
}
