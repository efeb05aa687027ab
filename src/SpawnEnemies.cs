/*
 * Spawns enemies one at a time as children of this object after a random delay; each next spawn
 * waits for respawn, which Bullet calls on destroying that child.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpawnEnemies : MonoBehaviour
{
    public GameObject enemy;
    public Transform spawn;
    int delay;

    private bool ready;
    // Start is called before the first frame update
    void Start()
    {
        ready = true;
        // The integer Range excludes its upper bound, so delays are 1 to 10 seconds.
        delay = Random.Range(1, 11);
    }

    // Update is called once per frame
    void Update()
    {
        if (ready)
        {
            ready = false;
            StartCoroutine("Spawn");
        }
    }
    IEnumerator Spawn()
    {
        yield return new WaitForSeconds(delay);
        GameObject clone = Instantiate(enemy, spawn.position, spawn.rotation);
        clone.transform.parent = gameObject.transform;
        delay = Random.Range(1, 11);
    }
    public void respawn()
    {
        ready = true;
    }
}
