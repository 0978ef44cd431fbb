/// <summary>
/// Eight touch coordinate systems: screen or local, in pixels, normalized units, centimetres or
/// inches.
/// </summary>
public enum TouchCoordSys
{
	SCREEN_PX,
	SCREEN_NORMALIZED,
	SCREEN_CM,
	SCREEN_INCH,
	LOCAL_PX,
	LOCAL_NORMALIZED,
	LOCAL_CM,
	LOCAL_INCH
}
