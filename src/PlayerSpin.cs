/*
 * Hurts the player when this child collider touches a balloon-tagged object, unless the player is
 * invincible. It reaches the parent player's animation and sound components.
 */
using UnityEngine;

public class PlayerSpin : MonoBehaviour
{
    private PlayerAnimation _playerAnimation;
    private PlayerSound _playerSound;

    private void Awake()
    {
        _playerAnimation = GetComponentInParent<PlayerAnimation>();
        _playerSound = GetComponentInParent<PlayerSound>();
    }

    private void OnTriggerEnter(Collider other)
    {
        // The invincible check keeps a single hit from taking several lives during the damage
        // flash.
        if(other.tag == Tags.BALAO && !_playerAnimation._Invincible)
        {
            _playerSound.PlayDetectiveSFX("HurtDetective");
            GameplayController.instance.DecrementLive();
            
            _playerAnimation.SetDamage();
        }
    }
}
