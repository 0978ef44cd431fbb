/*
 * Resolves bullet hits on enemies. OnHit counts each hit against the enemy's EnemyAnimation and
 * keeps its health slider and the shared Global flags in step. On the final hit it plays one of
 * three death clips, strips the physics parts and schedules the enemy's removal, while earlier
 * hits play a hurt clip instead. OnDestroy credits a kill and 10 cash to Global, and the two
 * coroutines reset global flags after a delay.
 */
using UnityEngine;
using System.Collections;

public class AS_BulletHiter : MonoBehaviour
{
	public GameObject ParticleHit;
	public GameObject prefebMetal;
	public GameObject prefebWood;
	public GameObject prefebTerrain;
	public GameObject prefabExplosion;
	Camera mCam;
	public GameObject RootObject;
	RaycastHit mHit;
	int enemyCount;	
	/// <summary>
	/// Static, so it is shared by every instance and the death clips cycle across all kills in the
	/// scene: 4 % 3 = 1 picks Daying_on_belt.
	/// </summary>
	static int randDie = 0;


	void OnDestroy()
	{
		Global.totEnemy++;
		Global.gameCash += 10;
		
	}

	
	public virtual void OnHit (RaycastHit hit,AS_Bullet bullet)
	{
		Global.isShoot = true;
		Time.timeScale = 1;
		
		Debug.Log(hit.collider.gameObject.name);
		if (hit.collider.tag == "Enemy2" || hit.collider.tag == "TankEnemy" || hit.collider.tag == "Enemy1" ||  hit.collider.tag == "head")
		{
			EnemyAnimation enAnimation = hit.collider.gameObject.GetComponentInParent<EnemyAnimation>();
			float hitLimit = enAnimation.totHit;
			if(enAnimation.mSlider != null)
			{
				if(enAnimation.currentHits > -1)
				{
					enAnimation.mSlider.gameObject.SetActive(true);
					// Set before the increment below, so the slider shows the hits taken before
					// this one.
					enAnimation.mSlider.value = enAnimation.currentHits;
				}
			}
			enAnimation.currentHits++;
			// With totHit 3, the second hit makes currentHits 2 and flags the last hit; the third
			// hit reaches 3 and kills.
			if(enAnimation.currentHits == hitLimit - 1)
			{
				Global.isLastHit = true;
			}

		
			if(enAnimation.currentHits >= hitLimit )
			{
				if(enAnimation.mSlider != null)
					enAnimation.mSlider.gameObject.SetActive(false);
				if(randDie % 3== 0)
				{
					hit.collider.gameObject.GetComponentInParent<Animation>()["Die_knocked_backward"].speed = 0.3f;
					hit.collider.gameObject.GetComponentInParent<Animation>()["Die_knocked_backward"].layer = 2;
					hit.collider.gameObject.GetComponentInParent<Animation>().Play("Die_knocked_backward");
					// The delay removes the collider's parent only after the clip has had time to
					// play.
					Destroy(hit.collider.gameObject.transform.parent.gameObject, 1.8f);

				}	
				else if(randDie % 3 == 1)
				{
					hit.collider.gameObject.GetComponentInParent<Animation>()["Daying_on_belt"].speed = 1f;
					hit.collider.gameObject.GetComponentInParent<Animation>()["Daying_on_belt"].layer = 2;
					hit.collider.gameObject.GetComponentInParent<Animation>().Play("Daying_on_belt");
					Destroy(hit.collider.gameObject.transform.parent.gameObject, 2.5f);
				}

				else
				{
					hit.collider.gameObject.GetComponentInParent<Animation>()["MG_Die_on_back"].speed = 0.65f;
					hit.collider.gameObject.GetComponentInParent<Animation>()["MG_Die_on_back"].layer = 2;
					hit.collider.gameObject.GetComponentInParent<Animation>().Play("MG_Die_on_back");
					Destroy(hit.collider.gameObject.transform.parent.gameObject, 1.8f);				
				}

				randDie ++;

				Destroy(hit.collider.GetComponentInParent<Rigidbody>());
				Destroy(hit.collider);
				// -1 marks the enemy as dead, so the slider check above skips it.
				enAnimation.currentHits = -1;
			}

			else
			{
				hit.collider.gameObject.GetComponentInParent<Animation>()["MG_Die_on_belt"].layer = 3;
				hit.collider.gameObject.GetComponentInParent<Animation>().Play("MG_Die_on_belt");
			}
			
		}

		
	}

	IEnumerator disableFire(float time)
	{
		yield return new WaitForSeconds(time);
			Global.isEnemyAnimate = false;
	}

	IEnumerator disableCamera()
	{
		yield return new WaitForSeconds(1.7f);
		Global.isLastHit = false;
		Global.fireAllow = true;
		mCam.enabled = false;
	}
	
}
