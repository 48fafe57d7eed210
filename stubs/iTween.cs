// Stand-in for iTween, a third-party animation script that no registry serves: MoveFrom places the
// object at the given position and moves it back to where it stood over that time.
using UnityEngine;

public class iTween : MonoBehaviour
{
    Vector3 from, to;
    float duration, elapsed;

    public static void MoveFrom(GameObject target, Vector3 position, float time)
    {
        var tween = target.AddComponent<iTween>();
        tween.to = target.transform.position;
        tween.from = position;
        tween.duration = time;
        target.transform.position = position;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        transform.position = Vector3.Lerp(from, to, duration <= 0 ? 1 : elapsed / duration);
        if (elapsed >= duration) Destroy(this);
    }
}
