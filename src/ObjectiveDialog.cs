/*
 * Fades this dialog in over one second, fades it out after five seconds, then deactivates it at
 * six seconds.
 */
using UnityEngine;

public class ObjectiveDialog : MonoBehaviour {


	RectTransform rectTrans;

	// Use this for initialization
	void Start () {
	
		LeanTween.alpha(gameObject.GetComponent<RectTransform>(),1f,1f);
		LeanTween.alpha(gameObject.GetComponent<RectTransform>(),0f,1f).setDelay(5f);
		Invoke("DeActivate" , 6f);

	}
	
	public void DeActivate(){

		gameObject.SetActive(false);

	}

}
