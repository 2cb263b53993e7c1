/*
 * Spawns attack prefabs at random spawn points on a self-rescheduling timer whose interval shrinks
 * with each spawn. Every clone is added to the list that GameManager later clears. The timer waits
 * while gameState is not Go and ends when StopSpawn cancels the next call.
 */
using System.Collections.Generic;
using UnityEngine;

public class NormalSpawn : MonoBehaviour
{
    private static NormalSpawn _instance;

    public static NormalSpawn Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<NormalSpawn>();
            }
            return _instance;
        }
    }

    private Attack attack;

    [Space]
    [Header("SpawnerPoint")]
    [SerializeField] public GameObject[] spawnPoint;
    private int point;
    private bool setMin = true;
    private float maxTime;
    private float minTime;

    public List<Attack> attacksList;
    // Start is called before the first frame update
    void Start()
    {
        attack = Resources.Load<Attack>("Attack/Attack");

        SetSpawnTime();

        // The first attack comes 2 s after the scene starts.
        Invoke("SpawnAttack", 2f);
    }

    public void SpawnAttack()
    {
        if (GameManager.gameState != GameState.Go)
        {
            // Polls again in 1.5 s without spawning, so a pause or game over only delays the loop.
            Invoke("SpawnAttack", 1.5f);
        }

        else
        {
            // The interval is drawn between min clamped to 0.5–1.2 and max clamped to 0.7–1.4,
            // starting from 1.2 and 1.4.
            float spawnTime = Random.Range(Mathf.Clamp(minTime, 0.5f, 1.2f),
                                            Mathf.Clamp(maxTime, 0.7f, 1.4f));

            point = Random.Range(0, spawnPoint.Length);
           


            Attack attackClone = Instantiate(attack, spawnPoint[point].transform.position, Quaternion.identity);
            attacksList.Add(attackClone);
            Invoke("SpawnAttack", spawnTime);
            // Min and max drop alternately by 0.02: spawn 1 leaves min at 1.18, and spawn 2 leaves
            // max at 1.38. Each reaches its floor after about 35 of its own decrements, which is
            // about 70 spawns.
            if (setMin)
            {
                minTime -= 0.02f;
                setMin = false;
            }
            else
            {
                maxTime -= 0.02f;
                setMin = true;
            }
        }
    }

    public void StopSpawn()
    {
        CancelInvoke("SpawnAttack");
    }

    public void SetSpawnTime()
    {  
        // GameManager.Continue also calls this through SendMessage to restore the starting pace.
        minTime = 1.2f; 
        maxTime = 1.4f;
    }

}
