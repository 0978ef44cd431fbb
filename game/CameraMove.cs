/*
 * Moves the camera in a straight line between the scene markers CameraWaypoint1 and
 * CameraWaypoint2 once the on-screen button is pressed. Start caches both positions and the
 * distance between them. OnGUI records when the button was pressed, and Update interpolates from
 * that moment, so with a length of 10 and speed 2 the trip takes 5 seconds.
 */
using System;
using UnityEngine;

[Serializable]
public class CameraMove : MonoBehaviour
{
    public virtual void Start()
    {
        waypoint = new Vector3[2];
        waypoint[0] = GameObject.Find("CameraWaypoint1").transform.position;
        waypoint[1] = GameObject.Find("CameraWaypoint2").transform.position;
        journeyLength = Vector3.Distance(waypoint[0], waypoint[1]);
    }

    public virtual void Update()
    {
        // From the press, the camera goes from waypoint[0] to waypoint[1] at speed and stops there.
        if (isTrigger)
        {
            transform.position = Vector3.Lerp(waypoint[0], waypoint[1], (Time.time - startTime) * speed / journeyLength);
        }
    }

    public virtual void OnGUI()
    {
        if (GUI.Button(new Rect(Screen.width * .1f, Screen.height * .1f, Screen.width * .1f, Screen.height * .05f), "Move Camera"))
        {
            isTrigger = true;
            // Pressing again resets startTime, which restarts the move from waypoint[0].
            startTime = Time.time;
        }
    }

    public Vector3[] waypoint;

    private bool isTrigger;

    public float speed = 1;

    private float startTime;

    private float journeyLength;
}
