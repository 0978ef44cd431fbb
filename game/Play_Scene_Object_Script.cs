/*
 * Menu and replay button handlers, both of which load the scene at build index 0.
 */
using UnityEngine;

public class Play_Scene_Object_Script : MonoBehaviour {
	
	public void menuBtnScript() {
		Application.LoadLevel (0);
    }	
	
	public void replayBtnScript() {
        Application.LoadLevel(0);
    }
}
