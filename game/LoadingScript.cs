/*
 * Waits 1.5 seconds after starting, then loads the scene named PlayScene.
 */
using UnityEngine;

public class LoadingScript : MonoBehaviour
{

		
		// Use this for initialization
		void Start ()
		{
				Invoke ("loadingScript", 1.5f);
		}

		void loadingScript ()
		{
				
				Application.LoadLevel ("PlayScene");
		}
}
