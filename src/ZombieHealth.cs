/*
 * Destroys this zombie two seconds after DestroyZombieDied is called, leaving time for its death
 * animation and sound.
 */
using System.Collections;
using UnityEngine;

public class ZombieHealth : MonoBehaviour
{
    float _timeToWait = 2f;

    public void DestroyZombieDied()
    {
        StartCoroutine(DestroyZombie());
    }

    IEnumerator DestroyZombie()
    {
        yield return new WaitForSeconds(_timeToWait);

        Destroy(gameObject);
    }
}
