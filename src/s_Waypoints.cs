using UnityEngine;

/// <summary>
/// Moves its object through the waypoints at speed, round and round, unless stopped.
/// </summary>
public class s_Waypoints : MonoBehaviour
{
    public Transform[] waypoints;
    public float speed = 5f;
    private int current;
    private bool stopped;

    void Update()
    {
        if (stopped || waypoints.Length == 0)
            return;

        Vector3 next = waypoints[current].position;
        transform.LookAt(next);
        transform.position = Vector3.MoveTowards(transform.position, next, speed * Time.deltaTime);
        if (Vector3.Distance(transform.position, next) < 0.01f)
            current = (current + 1) % waypoints.Length;
    }

    public void StopCollider(bool stop)
    {
        stopped = stop;
    }
}
