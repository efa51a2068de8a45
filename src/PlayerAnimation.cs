using System.Collections;
using UnityEngine;

public class PlayerAnimation : MonoBehaviour
{
    Animator detectiveAnimator;

    // REFERENCIAS
    [SerializeField]
    private PlayerMovement _playerMovement;
    [SerializeField]
    private PlayerSound _playerSound;
    [SerializeField]
    private PlayerSlider _playerSlider;
    [SerializeField]
    private PlayerKick _playerKick;

    // INVENCIBLE DAMAGE
    private SkinnedMeshRenderer _playerRenderer;
    [HideInInspector]
    public bool _Invincible;
    private int _invincibleDamageTime, _contaPisca;
    private Color _colorChange;

    private void Awake()
    {
        detectiveAnimator = GetComponent<Animator>();
        _playerRenderer = GetComponentInChildren<SkinnedMeshRenderer>();
        _playerRenderer.enabled = true;
        _Invincible = false;
    }

    /// <summary>
    /// Jump and slide only start from the ground, so they cannot be chained in the air.
    /// </summary>
    public void DetectiveJump()
    {
        if (_playerMovement.isGrounded)
        {
            StartCoroutine(Jump());
        }
    }

    public void DetectiveSlide()
    {
        if (_playerMovement.isGrounded)
        {
            StartCoroutine(Slide());
        }
    }

    public void SetInvincible()
    {
        // Stops a damage or earlier timer still running and restarts the count, then ticks every
        // 0.1 s and ends once the counter passes 30, at about 3.0 s of scaled time.
        CancelInvoke();
        _contaPisca = 0;
        InvokeRepeating("InvincibleDamageTimer", 0f, 0.1f);

        _Invincible = true;
        _invincibleDamageTime = 30;
        _colorChange = Color.yellow;
    }

    public void SetDamage()
    {
        InvokeRepeating("InvincibleDamageTimer", 0f, 0.1f);

        _Invincible = true;
        // Damage flashes for 15 ticks, about 1.5 s, and blocks further hits for that time.
        _invincibleDamageTime = 15;
        _colorChange = Color.red;
    }

    IEnumerator Jump()
    {
        detectiveAnimator.SetBool("Jump", true);

        // WaitForSeconds uses scaled time, so a pause stretches the jump; the kick body comes back
        // after it.
        yield return new WaitForSeconds(0.5f); // Waits 0.5 seconds

        detectiveAnimator.SetBool("Jump", false);

        _playerKick.SwitchKickBody(true);
    }

    IEnumerator Slide()
    {
        // Being off the ground during the slide blocks a new jump or slide; with canPlay set, as a
        // jump sets it, the slide sound plays once.
        _playerMovement.isGrounded = false;
        _playerMovement.canPlay = true;
        detectiveAnimator.SetBool("Slide", true);

        yield return new WaitForSeconds(1f); // Waits 1 seconds

        detectiveAnimator.SetBool("Slide", false);
        _playerSlider.SwitchSliderBody(false);

        _playerMovement.isGrounded = true;
        _playerSound.PlayDetectiveSFX("RunDetective");
    }

    private void InvincibleDamageTimer()
    {
        _contaPisca += 1;

        // PingPong over 0.3 gives 0 to 0.3, so the tint only reaches about 30% of the target
        // colour.
        float time = Mathf.PingPong(Time.time, 0.3f);

        // Reading materials gives this renderer its own copies, so only this player is tinted.
        for (int i = 0; i < _playerRenderer.materials.Length; i++)
        {
            _playerRenderer.materials[i].color = Color.Lerp(Color.white, _colorChange, time);
        }

        if (_contaPisca > _invincibleDamageTime)
        {
            _contaPisca = 0;

            for (int i = 0; i < _playerRenderer.materials.Length; i++)
            {
                _playerRenderer.materials[i].color = Color.white;
            }

            _Invincible = false;
            // With no arguments this cancels every invoke on this component.
            CancelInvoke();
        }
    }
}
