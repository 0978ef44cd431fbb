using Xunit;

public class CameraTests : GameTest
{
	[Fact]
	public void ClampAngleWrapsOnceThenClamps()
	{
		Assert.Equal(10f, SmoothLookAt.ClampAngle(370, -40, 80));
		Assert.Equal(-40f, SmoothLookAt.ClampAngle(-350, -40, 80), 3);
		Assert.Equal(80f, SmoothLookAt.ClampAngle(200, -40, 80));
	}
}
