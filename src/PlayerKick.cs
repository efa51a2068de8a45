/*
 * Handles the kick collider, which is switched on at the end of a jump. An enemy it touches loses
 * its collider, plays its dying sound and death animation, and is destroyed two seconds later,
 * while the player is pushed upward.
 */
using UnityEngine;

public class PlayerKick : MonoBehaviour
{
    [SerializeField]
    private Rigidbody _myBody;
    [SerializeField]
    private GameObject _kickBody;
    [SerializeField]
    private Animator _detectiveAnimator;
    [SerializeField]
    private int _jumpPower = 300;

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == Tags.ENEMIES)
        {
            // An upward force of _jumpPower, 300 by default, bounces the player off the kicked
            // enemy.
            _myBody.AddForce(new Vector3(0f, _jumpPower, 0f));
            _detectiveAnimator.SetBool("JumpUp", true);

            // Disabling the enemy's collider stops it from triggering damage or another kill
            // during its two-second death.
            other.GetComponent<Collider>().enabled = false;
            other.GetComponentInChildren<ZombieSound>().PlayZombieSFX("ZombieDying");
            other.GetComponent<Animator>().SetTrigger("ZombieDie");
            other.GetComponent<ZombieHealth>().DestroyZombieDied();
        }
    }

    public void SwitchKickBody(bool switchkick)
    {
        _kickBody.SetActive(switchkick);
        // JumpUp is cleared on every switch, whether the kick body is being turned on or off on
        // landing.
        _detectiveAnimator.SetBool("JumpUp", false);
    }
}
