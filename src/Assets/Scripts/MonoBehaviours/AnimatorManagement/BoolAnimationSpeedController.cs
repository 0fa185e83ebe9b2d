/*
 * Eases the Animator's playback speed toward trueSpeed or falseSpeed, depending on an injected
 * boolean hook, and skips frames where the Animator is not active and enabled.
 */
using UnityEngine;

public class BoolAnimationSpeedController : drameRix.InjectionUtility
{
    public Animator anim;
    public float trueSpeed = 1;
    public float falseSpeed = 0;
    public float rateChange = 0.1f;
    float velocity;
    drameRix.BooleanHookInterface booleanHook;

    void Start()
    {
        booleanHook = InjectBooleanHook();
    }

    // Update is called once per frame
    void Update()
    {
        if(anim.isActiveAndEnabled)
        {
            if (booleanHook.QueryHook())
            {
                // rateChange is the SmoothDamp smooth time; both targets share one velocity, so
                // switching targets keeps the current momentum.
                anim.speed = Mathf.SmoothDamp(anim.speed, trueSpeed, ref velocity, rateChange);
            }
            else
            {
                anim.speed = Mathf.SmoothDamp(anim.speed, falseSpeed, ref velocity, rateChange);
            }
        }
    }
}
