/*
 * Applies the jump force and tracks whether the player is on the ground. Landing on the street
 * resets the grounded and sound flags, turns off the kick collider and restarts the running sound.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerMovement : MonoBehaviour
{
    // MEUS DADOS...
    private Rigidbody _mybody;
    [SerializeField]
    private PlayerKick _playerKick;
    [SerializeField]
    private PlayerSound _playerSound;

    public float jumpPower = 250f; // variavel para sair do chao
    [HideInInspector]
    public bool isGrounded; // variavel se esta no chao
    [HideInInspector]
    public bool canPlay;

    // Use this for initialization
    void Awake()
    {
        _mybody = GetComponent<Rigidbody>();
    }

    public void Jump()
    {
        // Only a grounded player can jump, so repeated presses in the air add no extra force.
        if (isGrounded)
        {
            isGrounded = false;
            // canPlay lets PlayerSound play the jump clip once while the player is airborne.
            canPlay = true;
            _mybody.AddForce(new Vector3(0, jumpPower, 0));
        }
    }

    private void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == Tags.RUA)
        {
            _playerKick.SwitchKickBody(false);

            isGrounded = true;
            canPlay = true;

            // canRun gates the run sound, so a landing does not start it while the flag is off.
            if (_playerSound.canRun)
            {
                _playerSound.PlayDetectiveSFX("RunDetective");
            }
        }
    }
}
