using System.Collections;
using UnityEngine;

/// <summary>
/// Plays an animation sequence on an object's Animator: each step starts at its animTime
/// (milliseconds after Play) with its Speed, setting the Animator's "animId" (1 transform, 2 run,
/// 3 transform_car) and calling the step's event; when the last step's clip has played through, the
/// end handler is called. A new sequence on the same object stops the one playing there.
/// </summary>
public class CgAnim
{
    private const string AnimParameter = "animId";
    private readonly CgAnimInfo info;
    private readonly TimerEndHandle end;

    public CgAnim(CgAnimInfo info, TimerEndHandle end)
    {
        this.info = info;
        this.end = end;
    }

    public void Play()
    {
        GameObject obj = info.obj;
        if (obj == null || !obj.activeInHierarchy)
        {
            ToolLog.LogError(LogUser.All, "animation sequence without an active object");
            Finish();
            return;
        }
        Runner old = obj.GetComponent<Runner>();
        if (old != null)
        {
            old.StopAllCoroutines();
            Object.Destroy(old);
        }
        Runner runner = obj.AddComponent<Runner>();
        runner.StartCoroutine(Run(runner));
    }

    private IEnumerator Run(Runner runner)
    {
        Animator animator = info.obj.GetComponent<Animator>();
        if (animator == null)
        {
            animator = info.obj.GetComponentInChildren<Animator>();
        }
        float elapsed = 0f;
        bool played = false;
        for (int i = 0; i < info.anims.Length; i++)
        {
            AniData step = info.anims[i];
            if (step == null)
            {
                continue;
            }
            while (elapsed * 1000f < step.animTime)
            {
                yield return null;
                elapsed += Time.deltaTime;
            }
            if (animator != null)
            {
                animator.speed = step.Speed;
                animator.SetInteger(AnimParameter, (int)step.cgAnimType);
                played = true;
            }
            if (i < info.events.Length && info.events[i] != null)
            {
                info.events[i]();
            }
        }
        if (played)
        {
            yield return null;
            while (animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 1f || animator.IsInTransition(0))
            {
                yield return null;
            }
        }
        Object.Destroy(runner);
        Finish();
    }

    private void Finish()
    {
        if (end != null)
        {
            end();
        }
    }

    private class Runner : MonoBehaviour
    {
    }
}
