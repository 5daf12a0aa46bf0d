using System.Collections;
using UnityEngine;

/// <summary>
/// Plays AniData steps on an object's Animator ("animId" = CgAnimType) at their times, calling each
/// step's event, then end once the last clip has played; a new sequence stops the old one there.
/// </summary>
public class CgAnim
{
    private readonly CgAnimInfo info;
    private readonly TimerEndHandle end;

    public CgAnim(CgAnimInfo info, TimerEndHandle end)
    {
        this.info = info;
        this.end = end;
    }

    public void Play()
    {
        Runner old = info.obj.GetComponent<Runner>();
        if (old != null)
        {
            old.StopAllCoroutines();
            Object.Destroy(old);
        }
        Runner runner = info.obj.AddComponent<Runner>();
        runner.StartCoroutine(Run(runner));
    }

    private IEnumerator Run(Runner runner)
    {
        Animator animator = info.obj.GetComponentInChildren<Animator>();
        float elapsed = 0f;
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
            animator.speed = step.Speed;
            animator.SetInteger("animId", (int)step.cgAnimType);
            if (i < info.events.Length && info.events[i] != null)
            {
                info.events[i]();
            }
        }
        yield return null;
        while (animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 1f || animator.IsInTransition(0))
        {
            yield return null;
        }
        Object.Destroy(runner);
        if (end != null)
        {
            end();
        }
    }

    private class Runner : MonoBehaviour
    {
    }
}
