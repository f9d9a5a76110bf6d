using tmp.ll;
using Xunit;

public class BalloonTipTests
{
    [Fact]
    public void ShowAtShowsAndDisappearHides()
    {
        using (var balloon = new BalloonTip_tmp())
        {
            balloon.ShowAt(300, 200, "Title", "Content", BalloonTipIconType.None);
            Assert.True(balloon.Visible);
            balloon.Disappear();
            Assert.False(balloon.Visible);
        }
    }
}
