/*
 * Orbits this transform around target at a yaw, pitch and distance it keeps in private fields.
 * Start seeds yaw and pitch from the current rotation and freezes any Rigidbody's rotation. Update
 * turns a one-finger drag into yaw and pitch changes and sets the direction flags. LateUpdate then
 * adds a yaw drift chosen by those flags, applies the scroll wheel and a two-finger pinch to
 * distance, clamps distance and pitch, and places the transform.
 */
using System;
using UnityEngine;

[Serializable]
[AddComponentMenu("Camera-Control/Key Mouse Orbit")]
public class SmoothLookAt : MonoBehaviour
{
	public SmoothLookAt()
	{
		this.distanceMin = 10f;
		this.distanceMax = 15f;
		this.distanceInitial = 12.5f;
		this.scrollSpeed = 1f;
		this.xSpeed = 250f;
		this.ySpeed = 120f;
		this.yMinLimit = -40;
		this.yMaxLimit = 80;
	}

	public virtual void Start()
	{
		Vector3 eulerAngles = base.transform.eulerAngles;
		this.x = eulerAngles.y;
		// Euler x comes back in 0 to 360, so 350 becomes -10 to fit the -40 to 80 pitch clamp.
		this.y = eulerAngles.x > 180f ? eulerAngles.x - 360f : eulerAngles.x;
		this.distanceCurrent = this.distanceInitial;
		if (base.GetComponent<Rigidbody>())
		{
			base.GetComponent<Rigidbody>().freezeRotation = true;
		}
	}

	public virtual void Update()
	{
		if (Input.touchCount > 0)
		{
			Touch touch = Input.touches[0];
			TouchPhase phase = touch.phase;
			if (phase != TouchPhase.Began)
			{
				if (phase != TouchPhase.Moved)
				{
					if (phase == TouchPhase.Ended)
					{
					}
				}
				else
				{
					// Offsets are measured from startPos, not from the last frame, so a held drag
					// keeps adding every frame: 180 pixels right adds 2 degrees of yaw per frame.
					if (Mathf.Sign(touch.position.x - this.startPos.x) > 0)
					{
						this.x += (touch.position.x - this.startPos.x) / 90;
						this.right = true;
						this.left = false;
					}
					else if (Mathf.Sign(touch.position.x - this.startPos.x) < 0)
					{
						this.x += (touch.position.x - this.startPos.x) / 90;
						this.left = true;
						this.right = false;
					}
					if (Mathf.Sign(touch.position.y - this.startPos.y) > 0)
					{
						// Dragging up lowers pitch.
						this.y -= (touch.position.y - this.startPos.y) / 90;
						this.upperRight = true;
						this.upperLeft = false;
					}
					else if (Mathf.Sign(touch.position.y - this.startPos.y) < 0)
					{
						this.y -= (touch.position.y - this.startPos.y) / 90;
						this.upperLeft = true;
						this.upperRight = false;
					}
				}
			}
			else
			{
				this.startPos = touch.position;
			}
		}
	}

	public virtual void LateUpdate()
	{
		if (target)
		{
			// The flags stay set after the touch ends, so yaw keeps drifting 0.7 per frame toward
			// the last drag; before any drag it drifts -0.3.
			if (this.right)
			{
				this.x += 0.7f;
			}
			else if (this.left)
			{
				this.x -= 0.7f;
			}
			else
			{
				this.x -= 0.3f;
			}
			this.distanceCurrent -= Input.GetAxis("Mouse ScrollWheel") * this.scrollSpeed;
			if (Input.touchCount > 1)
			{
				Touch touch = Input.GetTouch(0);
				Touch touch2 = Input.GetTouch(1);
				Vector2 spacing = touch.position - touch2.position;
				// Subtracting each finger's delta gives last frame's spacing; spreading the
				// fingers 20 pixels further apart cuts distance by 10, before the 10 to 15 clamp.
				Vector2 lastSpacing = touch.position - touch.deltaPosition - (touch2.position - touch2.deltaPosition);
				this.distanceCurrent -= (spacing.magnitude - lastSpacing.magnitude) / 2;
			}
			this.distanceCurrent = Mathf.Clamp(this.distanceCurrent, this.distanceMin, this.distanceMax);
			this.y = SmoothLookAt.ClampAngle(this.y, this.yMinLimit, this.yMaxLimit);
			Quaternion rotation = Quaternion.Euler(this.y, this.x, 0f);
			Vector3 position = rotation * new Vector3(0f, 0f, -this.distanceCurrent) + this.target.position;
			base.transform.rotation = rotation;
			base.transform.position = position;
		}
	}

	public static float ClampAngle(float angle, float min, float max)
	{
		// Wraps by one turn only before clamping, so -400 becomes -40.
		if (angle < -360f)
		{
			angle += 360f;
		}
		if (angle > 360f)
		{
			angle -= 360f;
		}
		return Mathf.Clamp(angle, min, max);
	}

	public virtual Vector3 getAccelerometer(Vector3 accelerator)
	{
		return this.calibrationMatrix.MultiplyVector(accelerator);
	}

	public virtual void Main()
	{
	}

	public Transform target;

	public float distanceMin;

	public float distanceMax;

	public float distanceInitial;

	public float scrollSpeed;

	public float xSpeed;

	public float ySpeed;

	public int yMinLimit;

	public int yMaxLimit;

	private float x;

	private float y;

	private float distanceCurrent;

	public float startTime;

	public Vector2 startPos;

	public bool left;

	public bool right;

	public bool upperLeft;

	public bool upperRight;

	public Matrix4x4 calibrationMatrix;
}
