/*
 * Handles every trigger the player runs into, choosing by tag: level generation points, pickups,
 * enemies and barriers, background changes, platform deactivation and zombie meshes. Awake looks
 * up the level generator and the three background scrollers by object name, so those objects must
 * exist in the scene when it wakes. Pickups report to GameplayController and destroy the item.
 * Damage first checks PlayerAnimation's invincible flag, then takes a life and starts the damage
 * flash.
 */
using UnityEngine;

public class PlayerHealthDamageShoot : MonoBehaviour
{
    // DADOS DO LEVEL GENERATOR E BACKGROUDS
    private LevelGenerator levelGenerator;
    private BGScroller bgscrollerFront, bGScrollerFrontCorrecao, bgscrollerBack;
    private PlayerAnimation _playerAnimation;
    private PlayerSound _playerSound;

    private int count_GenerateLevel;

    void Awake()
    {
        levelGenerator = GameObject.Find(Tags.LEVEL_GENERATOR_OBJ).GetComponent<LevelGenerator>();
        bgscrollerFront = GameObject.Find(Tags.BGSCROLLER_FRONT_OBJ).GetComponent<BGScroller>();
        bGScrollerFrontCorrecao = GameObject.Find(Tags.BGSCROLLER_FRONTCORR_OBJ).GetComponent<BGScroller>();
        bgscrollerBack = GameObject.Find(Tags.BGSCROLLER_BACK_OBJ).GetComponent<BGScroller>();
        _playerAnimation = GetComponent<PlayerAnimation>();
        _playerSound = GetComponent<PlayerSound>();
    }
   
    void OnTriggerEnter(Collider target)
    {
        // TAG DOS TRIGGER E SCRIPT DE PONTO ESPECIFICO DE GERACAO DE FASES
        if (target.tag == Tags.MORE_PLATFORMS_TAG)
        {
            // Counts the generation triggers reached. The first and second generate the next
            // stretch, passing the count, and the third ends the game instead.
            count_GenerateLevel += 1;
            if (count_GenerateLevel < 3)
                levelGenerator.GenerateLevel(false, count_GenerateLevel);
            else
            {
                GameplayController.instance.EndGame("EndGame");
            }
           
        }

        // TAG DOS COLLECTABLES E SCRIPT PARA COLETE DOS ITENS
        if (target.tag == Tags.PAO)
        {
            GameplayController.instance.IncrementPao();
            GameplayController.instance.PlaySFX(target.tag);
            // Destroying the item removes its trigger, so each pickup is counted only once.
            Destroy(target.gameObject);
        }
        if (target.tag == Tags.DOLAR)
        {
            GameplayController.instance.IncrementDolar();
            GameplayController.instance.PlaySFX(target.tag);
            Destroy(target.gameObject);
        }
        if (target.tag == Tags.CLT)
        {
            GameplayController.instance.PlaySFX(target.tag);
            Destroy(target.gameObject);
            // A CLT pickup adds no count. It starts the yellow invincibility period, about 3 s
            // long.
            _playerAnimation.SetInvincible();
        }

        // TAG DO ENEMY E SCRIPT DE DANO DO PERSONAGEM
        if (target.tag == Tags.ENEMIES || target.tag == Tags.BARREIRAS)
        {
            // While the player is invincible from a pickup or a recent hit, enemies and barriers
            // cost nothing. SetDamage gives a red flash of about 1.5 s, during which further hits
            // are ignored the same way.
            if (!_playerAnimation._Invincible)
            {
                _playerSound.PlayDetectiveSFX("HurtDetective");
                GameplayController.instance.DecrementLive();

                _playerAnimation.SetDamage();
            }
        }

        // TAG DA TROCA DE BG E SCRIPT DA TROCA
        if(target.tag == Tags.CHANGE_BG_TAG)
        {
            // All three background scrollers are switched in the same trigger call.
            levelGenerator.MoveTriggerBG(false);

            bgscrollerFront.ChangeBG();
            bGScrollerFrontCorrecao.ChangeBG();
            bgscrollerBack.ChangeBG();
        }

        // DESLIGA OBJETO DO LEVEL GENERATE 1-2-3-4 ANTES DE GERAR OS 5-6-7-8
        if (target.tag == Tags.DEACTIVE_PLATFORM)
        {
            levelGenerator.DeactivePlatform();
        }

        if (target.name == "ZombieMesh")
        {
            // The zombie sound is looked up on the touched object itself, so a collider named
            // ZombieMesh must carry a ZombieSound component.
            target.GetComponent<ZombieSound>().PlayZombieSFX("ZombieWalk");
        }
    }
}
