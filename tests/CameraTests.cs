/*
 * Builds small camera scenes through host commands and steps frames to check three scripts. The
 * orbit camera is checked for its angle clamp, drift, drag, scroll and pinch limits. MouseLook is
 * checked in its three axis modes, and CameraMove for its button-started trip between two
 * waypoints.
 */
using UnityEngine;
using Xunit;

public class CameraTests : GameTest
{
	const string Orbit = "obj Target\nobj Cam\nadd Cam SmoothLookAt\nset Cam SmoothLookAt target @Target\n";

	[Fact]
	public void ClampAngleWrapsOnceThenClamps()
	{
		// The expected values show that only angles past ±360 are shifted by 360. 370 becomes 10
		// and fits the range, while -350 is left as it is and clamps to -40.
		Assert.Equal(10f, SmoothLookAt.ClampAngle(370, -40, 80));
		Assert.Equal(-40f, SmoothLookAt.ClampAngle(-350, -40, 80), 3);
		Assert.Equal(80f, SmoothLookAt.ClampAngle(200, -40, 80));
	}

	[Fact]
	public void OrbitCameraDriftsAndFollowsDragScrollAndPinchWithinItsLimits()
	{
		Run(Orbit + "frames 1");
		Transform cam = Find("Cam").transform;
		Assert.Equal(12.5f, cam.position.magnitude, 3);
		Assert.Equal(359.7f, cam.eulerAngles.y, 2);
		Run("touch Began 100 100 0 0\nframes 1\ntouch Moved 190 100 90 0\nframes 1\ntouch none\nframes 1");
		Assert.Equal(1.8f, cam.eulerAngles.y, 2);
		Run("touch Moved 190 10000 0 0\nframes 1");
		// A very large vertical drag pins the pitch at 320, which is -40 in the 0–360 euler form.
		Assert.Equal(320f, cam.eulerAngles.x, 2);
		Run("touch none\naxis \"Mouse ScrollWheel\" 10\nframes 1");
		Assert.Equal(10f, cam.position.magnitude, 3);
		Run("axis \"Mouse ScrollWheel\" 0\ntouch Moved 100 100 0 0 Moved 140 100 20 0\nframes 1");
		Assert.Equal(10f, cam.position.magnitude, 3);
		Run("touch Moved 100 100 0 0 Moved 100 100 -10 0\nframes 1");
		// The second touch moves from 110 to 100, so the fingers close from 10 apart to 0 and the
		// camera backs out to 15.
		Assert.Equal(15f, cam.position.magnitude, 3);
	}

	[Fact]
	public void MouseLookTurnsByEachAxisModeAndClampsPitch()
	{
		// Mouse X of 1 over two frames gives a yaw of 30, so 15 degrees a frame, while Mouse Y is
		// ignored in MouseX mode.
		Run("obj Cam\nadd Cam MouseLook\nset Cam MouseLook axes MouseX\naxis \"Mouse X\" 1\naxis \"Mouse Y\" 10\nframes 2");
		Transform cam = Find("Cam").transform;
		Assert.Equal(new Vector3(0, 30, 0), cam.localEulerAngles);
		Run("set Cam MouseLook axes MouseY\nframes 1");
		Assert.Equal(new Vector3(300, 30, 0), cam.localEulerAngles);
		Run("set Cam MouseLook axes MouseXAndY\naxis \"Mouse Y\" -20\nframes 1");
		Assert.Equal(new Vector3(60, 45, 0), cam.localEulerAngles);
	}

	[Fact]
	public void MoveCameraButtonTakesTheCameraToTheSecondWaypointAndStops()
	{
		Run("obj CameraWaypoint1\nobj CameraWaypoint2\nset CameraWaypoint2 Transform position 10,0,0\nobj Cam\nadd Cam CameraMove\nset Cam CameraMove speed 5\nframes 10");
		Assert.Equal(0f, Find("Cam").transform.position.x);
		Run("click 105 65\nframes 51");
		Assert.Equal(5f, Find("Cam").transform.position.x, 1);
		Run("frames 100");
		Assert.Equal(10f, Find("Cam").transform.position.x);
	}
}
