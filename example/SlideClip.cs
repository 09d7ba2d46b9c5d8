// Stands in for the runner's slide animation clip, as far as the game needs it: while a slide
// plays, the runner's collider is lowered so that it passes under a slide obstacle.
using UnityEngine;

public class SlideClip : MonoBehaviour
{
    void FixedUpdate()
    {
        Animator anim = GetComponent<Animator>();
        bool sliding = (anim.state == "SlideBegin" || anim.state == "Sliding") && anim.integers.TryGetValue("State", out int state) && state == -1;
        var box = GetComponent<BoxCollider>();
        box.center = new Vector3(0, sliding ? 0.5f : 1, 0);
        box.size = new Vector3(1, sliding ? 1 : 2, 1);
    }
}
