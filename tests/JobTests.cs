using Xunit;

public class JobTests
{
    [Fact]
    public void StartInitializesAdsAndAsksForTheTutorialOnFirstLaunch()
    {
        string data = Host.NewData();
        string output = Host.Run(data, "show\n");
        Assert.Contains("MobileAds: initialized", output);
        Assert.Contains("Text_Msg: First time here? Would you like the tutorial?", output);
        Assert.DoesNotContain("Text_Msg", Host.Run(data, "show\n"));
    }
}
