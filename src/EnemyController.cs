/*
 * Spawns a shot every five seconds; the ready flag keeps just one Shoot coroutine running at a
 * time.
 */
using UnityEngine;
using System.Collections;

public class EnemyController : MonoBehaviour {
	public GameObject shot;
	public Transform shotSpawn;
	private bool ready=true;
	void Update()
	{
		if (ready)
		{
			StartCoroutine("Shoot");
			ready = false;

		}
		
	}

	IEnumerator Shoot () {
		yield return new WaitForSeconds(5);
		Instantiate(shot, shotSpawn.position, shotSpawn.rotation);
		ready = true;
	}
	

}
