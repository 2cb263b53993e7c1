/*
 * Handles one colored segment of the defense, which starts black. When it touches an attack of a
 * different color, it scores, gains energy and takes on that attack's color. When it touches an
 * attack of its own current color, it shakes the camera hard, turns into a loose physics body and
 * is destroyed. In both cases the attack is removed from the spawner's shared list and destroyed,
 * with an effect, a hit sound and a camera shake.
 */
using System.Collections.Generic;
using UnityEngine;

public class Defenser : MonoBehaviour
{
    private Rigidbody2D rb2d;

    private SpriteRenderer sr;

    private PolygonCollider2D polyCol;

    private AudioSource audioSource;

    /// <summary>
    /// Compared directly with attack tags, so "Black" matches no attack and the first hit always
    /// counts as a block.
    /// </summary>
    private string currentColor;


    [Header("Color Setting")]
    public Color colorBlack;
    public Color colorRed;
    public Color colorYellow;
    public Color colorGreen;
    public Color colorBlue;
    public Color colorPurple;


    [Space]
    [Header("Defense Effect")]

    private GameObject destoryEffect;



    public AudioClip[] defenseSound;

    public AudioClip[] defenseFailSound;

    /// <summary>
    /// The spawner's own list object, not a copy, so removing an attack here also removes it from
    /// the spawner's list.
    /// </summary>
    private List<Attack> attacksList;

    private void Start()
    {
        rb2d = GetComponent<Rigidbody2D>();

        sr = GetComponent<SpriteRenderer>();

        polyCol = GetComponent<PolygonCollider2D>();

        audioSource = GetComponent<AudioSource>();
        currentColor = "Black";
        sr.color = colorBlack;

        // The spawner is chosen by the current scene, and the same check appears in
        // ExplosionSkill.
        if (ScoreManager.Instance.currentScene == CurrentScene.normal)
        {
            attacksList = NormalSpawn.Instance.attacksList;
        }
        else
        {
            attacksList = HardSpawn.Instance.attacksList;
        }
    }
    /// <summary>
    /// Puts the segment back in its starting state, where any colored attack counts as a block.
    /// </summary>
    public void SetColorBlack()
    {
        currentColor = "Black";
        sr.color = colorBlack;
    }

    private void OnTriggerEnter2D(Collider2D col)
    {//collinsion with attack
        // Collisions are ignored unless the game state is Go.
        if (GameManager.gameState != GameState.Go)
            return;

        // Overlaps with other defense segments are skipped.
        if (col.tag != "Defenser")
        {
            CircleCollider2D circleCol = col.GetComponent<CircleCollider2D>();
            // Example: a Red segment hit by a Blue attack scores one point, gains 1 energy and
            // turns Blue, so the next Blue attack takes the failure branch.
            if (col.tag != currentColor)
            {//When will add score and energy
                ScoreManager.Instance.UpdateScore();
                SkillController.Instance.UpdateEnergy(1);

                switch (col.tag)
                {
                    case "Red":
                        currentColor = "Red";
                        sr.color = colorRed;
                        // The attack's collider is turned off so it cannot trigger again before
                        // the deferred Destroy below.
                        circleCol.enabled = false;
                        //Find Destory Effec in Reason Folder
                        destoryEffect = Resources.Load<GameObject>("Effect/AttackDestoryEffectR");
                        break;
                    case "Yellow":
                        currentColor = "Yellow";
                        sr.color = colorYellow;
                        circleCol.enabled = false;
                        destoryEffect = Resources.Load<GameObject>("Effect/AttackDestoryEffectY");
                        break;
                    case "Green":
                        currentColor = "Green";
                        sr.color = colorGreen;
                        circleCol.enabled = false;
                        destoryEffect = Resources.Load<GameObject>("Effect/AttackDestoryEffectG");
                        break;
                    case "Blue":
                        currentColor = "Blue";
                        sr.color = colorBlue;
                        circleCol.enabled = false;
                        destoryEffect = Resources.Load<GameObject>("Effect/AttackDestoryEffectB");
                        break;
                    case "Purple":
                        currentColor = "Purple";
                        sr.color = colorPurple;
                        circleCol.enabled = false;
                        destoryEffect = Resources.Load<GameObject>("Effect/AttackDestoryEffectP");
                        break;

                }
            }
            else
            {//Defanser Color the same with attack
                // In the failure branch no new effect is loaded, so the Instantiate below uses the
                // prefab kept from the last block.
                EZCameraShake.CameraShaker.Instance.ShakeOnce(3f, 1.5f, .2f, .4f);

                audioSource.PlayOneShot(defenseFailSound[0]);
                circleCol.enabled = false;
                polyCol.enabled = false;
                // With isKinematic off, physics moves the segment. Removing its parent stops the
                // base's rotation from carrying it, and it is removed after 2 seconds.
                rb2d.isKinematic = false;
                transform.SetParent(null);
                Destroy(this.gameObject, 2f);
            }

            //Create Effect Object
            Instantiate(destoryEffect, col.transform.position, Quaternion.identity);

            // The hit sound is played on both branches, with a random pitch and a random clip
            // index from 0 to defenseSound.Length minus 1.
            audioSource.pitch = UnityEngine.Random.Range(0.7f, 1.2f);
            int rand = UnityEngine.Random.Range(0, defenseSound.Length);
            audioSource.PlayOneShot(defenseSound[rand]);

            Attack att = col.gameObject.GetComponent<Attack>();

            // The attack is removed from the shared list before its object is destroyed.
            attacksList.Remove(att);

            Destroy(col.gameObject);

            EZCameraShake.CameraShaker.Instance.ShakeOnce(2.5f, 1f, .2f, .4f);
        }
    }
}
