using UnityEngine;

/// <summary>
/// Plays the detective's sounds from one AudioSource. The running sound uses Play on the source's
/// own clip, while the jump, slide and hurt sounds are one-shots. Jump and slide clips need the
/// player airborne with PlayerMovement's canPlay set, and they clear that flag, so each plays only
/// once per jump or slide.
/// </summary>
public class PlayerSound : MonoBehaviour
{
    public AudioClip jumpDetectice, runDetective, slideDetective, hurtDetective;
    AudioSource _detectiveSource;
    PlayerMovement _playerMovement;

    public bool canRun;

    private void Awake()
    {
        _detectiveSource = GetComponent<AudioSource>();
        _playerMovement = GetComponent<PlayerMovement>();
    }

    private void Start()
    {
        // Stopping in Start silences the source if it began playing on awake, so the running sound
        // starts only when requested.
        _detectiveSource.Stop();
    }

    public void PlayDetectiveSFX(string detectiveClip)
    {
        switch (detectiveClip)
        {
            case "JumpDetective":
                // Stopping first cuts the running sound before the jump clip is considered.
                _detectiveSource.Stop();
                
                if(!_playerMovement.isGrounded && _playerMovement.canPlay)
                {
                    _playerMovement.canPlay = false;
                    _detectiveSource.PlayOneShot(jumpDetectice);
                }
                break;
            case "RunDetective":
                _detectiveSource.Play();
                break;
            case "SlideDetective":
                _detectiveSource.Stop();
                
                if(!_playerMovement.isGrounded && _playerMovement.canPlay)
                {
                     _playerMovement.canPlay = false;
                    _detectiveSource.PlayOneShot(slideDetective);
                }
                break;
            case "HurtDetective":
                // The hurt clip plays over whatever is already sounding, without stopping it.
                _detectiveSource.PlayOneShot(hurtDetective);
                break;
            case "PauseGame":
                // Pausing only stops the source; resuming plays RunDetective again.
                _detectiveSource.Stop();
                break;
        }
    }
}
