// Small working replacements for the parts of the car-controller package that the game calls: the
// player's car controller, the waypoint container and the computer cars' driver.
using System.Collections.Generic;
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
    public bool canControl = true;
    public WheelCollider FrontLeftWheelCollider;
}

public class RCCAIWaypointsContainer : MonoBehaviour
{
    public List<Transform> waypoints = new List<Transform>();
}

/// <summary>While enabled, drives its car from waypoint to waypoint at a steady speed.</summary>
public class RCCAICarController : MonoBehaviour
{
    const float Speed = 25f;
    public int totalWaypointPassed;
    int currentWaypoint;
    RCCAIWaypointsContainer waypointsContainer;

    void Start()
    {
        waypointsContainer = FindObjectOfType(typeof(RCCAIWaypointsContainer)) as RCCAIWaypointsContainer;
    }

    void Update()
    {
        if (!waypointsContainer || waypointsContainer.waypoints.Count == 0)
            return;
        var target = waypointsContainer.waypoints[currentWaypoint].position;
        transform.position = Vector3.MoveTowards(transform.position, target, Speed * Time.deltaTime);
        if ((target - transform.position).magnitude < 0.01f)
        {
            currentWaypoint = (currentWaypoint + 1) % waypointsContainer.waypoints.Count;
            totalWaypointPassed++;
        }
    }
}
