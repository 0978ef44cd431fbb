/*
 * Rotates the object from mouse movement each frame. Depending on axes, Mouse X drives yaw, Mouse
 * Y drives pitch, or both do. Pitch accumulates in rotationY and is clamped between minimumY and
 * maximumY. The constructor supplies the default sensitivities and limits.
 */
using System;
using UnityEngine;

[AddComponentMenu("Camera-Control/Mouse Look")]
public class MouseLook : MonoBehaviour
    {
        public  MouseLook()
        {
            this.sensitivityX = 15f;
            this.sensitivityY = 15f;
            this.minimumX = -360f;
            this.maximumX = 360f;
            this.minimumY = -60f;
            this.maximumY = 60f;
        }

		public RotationAxes axes = RotationAxes.MouseXAndY;
		private float rotationY;
        public float sensitivityX;
        public float sensitivityY;
        public float minimumX;
        public float maximumX;
        public float minimumY;
        public float maximumY;

        private void Update()
        {
            if (axes == RotationAxes.MouseXAndY)
            {
                // Yaw is not accumulated or clamped; the scaled mouse delta is added to the
                // current local Y angle.
                float rotationX = transform.localEulerAngles.y + Input.GetAxis("Mouse X") * sensitivityX;
                rotationY += Input.GetAxis("Mouse Y") * sensitivityY;
                // With sensitivity 15 and a Mouse Y of 2 per frame, pitch goes 30, then 60, and
                // then stays at the limit.
                rotationY = Mathf.Clamp(rotationY, minimumY, maximumY);
                // Pitch is negated because a positive X angle tilts the view downward.
                transform.localEulerAngles = new Vector3(-rotationY, rotationX, 0f);
            }
            else if (axes == RotationAxes.MouseX)
            {
                // Rotates about the local Y axis and leaves pitch alone.
                transform.Rotate(0f, Input.GetAxis("Mouse X") * sensitivityX, 0f);
            }
            else
            {
                rotationY += Input.GetAxis("Mouse Y") * sensitivityY;
                rotationY = Mathf.Clamp(rotationY, minimumY, maximumY);
                // Keeps the current yaw and zeroes roll.
                transform.localEulerAngles = new Vector3(-rotationY, transform.localEulerAngles.y, 0f);
            }
        }


		// Enumeration Type Declaration ( Possible Values  => 
		//										MouseXAndY , 
		//										MouseX , 
		//										MouseY )
		public enum RotationAxes
        {
            MouseXAndY,
            MouseX,
            MouseY
        }

        private void Start()
        {
            // Freezing physics rotation keeps collisions from overriding the rotation set here.
            if (GetComponent<Rigidbody>())
            {
                GetComponent<Rigidbody>().freezeRotation = true;
            }
        }
    }
