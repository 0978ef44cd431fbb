/*
 * Takes 7 from playerObject.playerHealth whenever this object collides with any object tagged
 * Player.
 */
using System;
using UnityEngine;

[Serializable]
public class MIniTanksBulletCollision : MonoBehaviour
{
	public virtual void OnCollisionEnter(Collision other)
	{
		if (other.gameObject.tag == "Player")
		{
			this.playerObject.playerHealth -= 7f;
		}
	}

	public virtual void Main()
	{
	}

	public PlayerProperties playerObject;
}
