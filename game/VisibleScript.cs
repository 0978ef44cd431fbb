/*
 * Turns other objects' renderers on when they enter this trigger or touch it, and off when they
 * leave, so only nearby objects are drawn.
 */
using UnityEngine;
//shows renderers that are inside the trigger or colliding
public class VisibleScript : MonoBehaviour {

	/// <summary>
	/// MeshRenderer and SkinnedMeshRenderer are checked separately, so an object that has both gets
	/// both switched on.
	/// </summary>
	void OnTriggerEnter(Collider other){
		if(other.gameObject.GetComponent <MeshRenderer> ()){
			other.gameObject.GetComponent <MeshRenderer> ().enabled = true;
		}
		if(other.gameObject.GetComponent <SkinnedMeshRenderer> ()){
			other.gameObject.GetComponent <SkinnedMeshRenderer> ().enabled = true;
		}
	}
	//hides renderers that leave the trigger
	void OnTriggerExit(Collider other){
		// Leaving switches the renderer off even if the object still overlaps another
		// VisibleScript volume.
		if(other.gameObject.GetComponent <MeshRenderer> ()){
			other.gameObject.GetComponent <MeshRenderer> ().enabled = false;
		}
		if(other.gameObject.GetComponent <SkinnedMeshRenderer> ()){
			other.gameObject.GetComponent <SkinnedMeshRenderer> ().enabled = false;
		}
	}

	/// <summary>
	/// The collision handlers do the same as the trigger handlers, so objects that collide
	/// physically instead of overlapping a trigger are shown as well.
	/// </summary>
	void OnCollisionEnter(Collision collision){
		if(collision.gameObject.GetComponent <MeshRenderer> ()){
			collision.gameObject.GetComponent <MeshRenderer> ().enabled = true;
		}
		if(collision.gameObject.GetComponent <SkinnedMeshRenderer> ()){
			collision.gameObject.GetComponent <SkinnedMeshRenderer> ().enabled = true;
		}
	}
	
	void OnCollisionExit(Collision collision){
		if(collision.gameObject.GetComponent <MeshRenderer> ()){
			collision.gameObject.GetComponent <MeshRenderer> ().enabled = false;
		}
		if(collision.gameObject.GetComponent <SkinnedMeshRenderer> ()){
			collision.gameObject.GetComponent <SkinnedMeshRenderer> ().enabled = false;
		}
	}
}
