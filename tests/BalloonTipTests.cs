using tmp.ll;
using Xunit;

public class BalloonTipTests
{
    [Fact]
    public void Constructs()
    {
        using (var balloon = new BalloonTip_tmp())
            Assert.False(balloon.Visible);
    }
}
