/*
 * Turns a projectile into one of five colors when it spawns. It applies that color to its sprite
 * and writes the color name into its tag. Every frame it then moves in a straight line toward the
 * scene object named "AttackTarget". The tag is the value that Defenser and ExplosionSkill match
 * against.
 */
using UnityEngine;

public class Attack : MonoBehaviour
{
    private SpriteRenderer sr;

    public float attackSpeed;

    private GameObject attackTarget;

    private string currentColor;

    [Space]

    [Header("Set Color")]
    public Color colorBlack;
    public Color colorRed;
    public Color colorYellow;
    public Color colorGreen;
    public Color colorBlue;
    public Color colorPurple;

    private void Start()
    {
        sr = GetComponent<SpriteRenderer>();

        SetRandomColor();

        // Found by name once, since Update reads its position every frame.
        attackTarget = GameObject.Find("AttackTarget");
    }

    //Update Attack Position move to attack Target
    private void Update()
    {
        // MoveTowards never overshoots. For example, an attackSpeed of 3 at 60 frames per second
        // moves about 0.05 units each frame.
        transform.position = Vector2.MoveTowards(transform.position, attackTarget.transform.position, attackSpeed * Time.deltaTime);
    }


    //Random Color
    private void SetRandomColor()
    {
        //Create Random Color Range
        int i = Random.Range(0, 5);

        // The integer Random.Range excludes its upper bound, so i is 0 to 4, and colorBlack is
        // never picked.
        switch (i)
        {
            case 0:
                currentColor = "Red";
                sr.color = colorRed;
                // The tag strings match the color names that Defenser compares against its
                // currentColor.
                transform.tag = "Red";

                break;
            case 1:
                currentColor = "Yellow";
                sr.color = colorYellow;
                transform.tag = "Yellow";

                break;
            case 2:
                currentColor = "Green";
                sr.color = colorGreen;
                transform.tag = "Green";

                break;
            case 3:
                currentColor = "Blue";
                sr.color = colorBlue;
                transform.tag = "Blue";

                break;
            case 4:
                currentColor = "Purple";
                sr.color = colorPurple;
                transform.tag = "Purple";

                break;
        }

    }


}
