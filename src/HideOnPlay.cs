/*
 * Turns off the object's renderer at start when hideOnPlay is set.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class HideOnPlay : MonoBehaviour {
	public bool hideOnPlay = true;
	// Use this for initialization
	void Start () {
		if(hideOnPlay==true)
		 GetComponent<Renderer>().enabled = false;
	}
}
