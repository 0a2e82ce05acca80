// Stands in for the menu camera's follow script: each frame it moves its object toward target.
using UnityEngine;

public class RMCSmoothFollow : MonoBehaviour
{
    public Transform target;
    void Update()
    {
        transform.position = Vector3.Lerp(transform.position, target.position, 5 * Time.deltaTime);
    }
}
