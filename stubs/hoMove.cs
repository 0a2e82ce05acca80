// Stands in for the waypoint mover on each opponent. The scenes hold no waypoints, so it only has
// the enabled flag that GamePlay sets when the race starts.
using UnityEngine;

public class hoMove : MonoBehaviour
{
}
