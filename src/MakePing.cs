using UnityEngine;

/// <summary>
/// Sits on a child of the Player and tells enemies how loud the Player is from how fast it moves:
/// "" when still, else "Quiet", "Medium" or "Loud".
/// </summary>
public class MakePing : MonoBehaviour
{
    public string Loudness = "";
    public Vector3 lastPosition;

    void Start()
    {
        lastPosition = transform.position;
    }

    void Update()
    {
        float moved = Vector3.Distance(transform.position, lastPosition);
        lastPosition = transform.position;
        // Units a second of game time.
        float speed = moved / Time.deltaTime;

        if (moved == 0)
            Loudness = "";
        else if (speed < 2)
            Loudness = "Quiet";
        else if (speed < 5)
            Loudness = "Medium";
        else
            Loudness = "Loud";
    }
}
