/*
 * Plays a zombie's walk or dying clip as a one-shot on its own AudioSource, so clips can overlap.
 * Any other name plays nothing.
 */
using UnityEngine;

public class ZombieSound : MonoBehaviour
{
    public AudioClip zombieWalk, zombieDying;
    AudioSource _zombieSource;

    private void Awake()
    {
        _zombieSource = GetComponent<AudioSource>();
    }

    public void PlayZombieSFX(string zombieClip)
    {
        switch (zombieClip)
        {
            case "ZombieWalk":
                _zombieSource.PlayOneShot(zombieWalk);
                break;
            case "ZombieDying":
                _zombieSource.PlayOneShot(zombieDying);
                break;
        }
    }
}
