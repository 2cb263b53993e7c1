/*
 * Destroys every attack that enters this trigger, whatever its color. For each one it loads the
 * matching effect, plays the "AttackDestory" sound through AudioManager, shakes the camera and
 * removes the attack from the spawner's list. Unlike Defenser, it does not check the game state
 * and gives no score or energy.
 */
using System.Collections.Generic;
using UnityEngine;

public class ExplosionSkill : MonoBehaviour
{
    /// <summary>
    /// Kept between hits, so a tag outside the five colors reuses the previously loaded prefab.
    /// </summary>
    private GameObject attackDestoryE;

    private AudioSource audioSource;

    private List<Attack> attacksList;

    private void Start()
    {
        audioSource = GetComponent<AudioSource>();

        // The list is chosen by scene, the same way as in Defenser.
        if (ScoreManager.Instance.currentScene == CurrentScene.normal)
        {
            attacksList = NormalSpawn.Instance.attacksList;
        }
        else
        {
            attacksList = HardSpawn.Instance.attacksList;
        }
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        //Collision with attack
        if (col.tag != "Defenser")
        {
            // Every collider not tagged "Defenser" is treated as an attack, and its tag selects
            // the effect.
            switch (col.tag)
            {//Cretae Destory Effect
                case "Red":
                    attackDestoryE = Resources.Load<GameObject>("Effect/AttackDestoryEffectR");
                    break;
                case "Yellow":
                    attackDestoryE = Resources.Load<GameObject>("Effect/AttackDestoryEffectY");
                    break;
                case "Green":
                    attackDestoryE = Resources.Load<GameObject>("Effect/AttackDestoryEffectG");
                    break;
                case "Blue":
                    attackDestoryE = Resources.Load<GameObject>("Effect/AttackDestoryEffectB");
                    break;
                case "Purple":
                    attackDestoryE = Resources.Load<GameObject>("Effect/AttackDestoryEffectP");
                    break;

            }
            //Create Effect
            Instantiate(attackDestoryE, col.transform.position, Quaternion.identity);

            // The name must match a SoundData entry, and otherwise AudioManager only logs a
            // warning.
            AudioManager.Instance.PlaySound("AttackDestory");
            EZCameraShake.CameraShaker.Instance.ShakeOnce(2.5f,1f,.2f,.4f);

            // Taken out of the spawner's list before it is destroyed, as Defenser does.
            attacksList.Remove(col.GetComponent<Attack>());
            Destroy(col.gameObject);
        }
    }

}
