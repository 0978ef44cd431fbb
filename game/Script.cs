/*
 * When a collider leaves this trigger, clears Global.isMove and plays "Fire_standing" on the
 * departing object's Animation.
 */
using UnityEngine;
using System.ComponentModel.Design.Serialization;
using System.Runtime.CompilerServices;

public class Script : MonoBehaviour {
	
	void OnTriggerExit(Collider other)
	{	
		Debug.Log(other.gameObject.name);
		Global.isMove = false;
		other.gameObject.GetComponent<Animation>().Play("Fire_standing");
	}
	
	
	
}
