using UnityEngine;
using System.Collections;
public class REmitter : MonoBehaviour
{
    private ParticleSystem pS;
    private bool isReady;
    public int minSec = 1;
    public int maxSec = 12;

    void Start()
    {
        pS = GetComponent<ParticleSystem>();
        StartCoroutine(Timer());
        // RestartWhenReady polls every 1.5 s, so a new cycle starts up to 1.5 s after the previous
        // one is ready.
        InvokeRepeating("RestartWhenReady", 0, 1.5f);
    }

    /// <summary>
    /// One cycle plays the effect for a random time, then stays stopped for a random time, then
    /// marks itself ready. The integer Random.Range excludes the max, so the defaults give 1 to 11
    /// seconds.
    /// </summary>
    IEnumerator Timer()
    {
        isReady = false;
        pS.Play(true);
        yield return new WaitForSeconds(Random.Range(minSec, maxSec));
        pS.Stop(true);
        yield return new WaitForSeconds(Random.Range(minSec, maxSec));
        isReady = true;
    }

    void RestartWhenReady()
    {
        if (isReady)
        {
            StartCoroutine(Timer());
        }
    }
}
