/*
 * Handles the slide collider. While it is on, the normal player collider is off. Any enemy it
 * touches plays its dying sound and animation, loses its collider and is destroyed after two
 * seconds.
 */
using UnityEngine;

public class PlayerSlider : MonoBehaviour
{
    [SerializeField]
    private GameObject _sliderBody;
    [SerializeField]
    private Collider _detectiveCollider;

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == Tags.ENEMIES)
        {
            other.GetComponentInChildren<ZombieSound>().PlayZombieSFX("ZombieDying");
            other.GetComponent<Animator>().SetTrigger("ZombieDie");

            other.GetComponent<Collider>().enabled = false;
            other.GetComponent<ZombieHealth>().DestroyZombieDied();
        }
    }

    public void SwitchSliderBody(bool switchslider)
    {
        _sliderBody.SetActive(switchslider);
        // The two colliders are always opposite, so turning the slide body off restores the normal
        // collider.
        _detectiveCollider.enabled = !switchslider;
    }
}
