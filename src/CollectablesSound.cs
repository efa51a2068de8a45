/*
 * Plays the pickup sound for a collected item through this object's AudioSource, which Awake
 * fetches once. PlaySFX chooses the clip by the tag string it is given, and a string it does not
 * know plays nothing.
 */
using UnityEngine;

public class CollectablesSound : MonoBehaviour
{
    private AudioSource _audioSource;

    public AudioClip mortadelaA, mortadelaB, dolar, clt;
    
    private void Awake()
    {
        _audioSource = GetComponent<AudioSource>();
    }

    public void PlaySFX(string audioClip)
    {
        switch (audioClip)
        {
            case "Pao":
                // Random.Range with ints excludes the upper bound, so it returns 1 or 2 and each
                // of the two clips plays half the time.
                if (Random.Range(1, 3) < 2)
                {
                    _audioSource.PlayOneShot(mortadelaA, 1);
                }
                else
                {
                    _audioSource.PlayOneShot(mortadelaB, 1);
                }

                Debug.Log(audioClip);
                break;
            case "Dolar":
                _audioSource.PlayOneShot(dolar);

                Debug.Log(audioClip);
                break;
            case "CLT":
                _audioSource.PlayOneShot(clt);

                Debug.Log(audioClip);
                break;
        }
    }
}
