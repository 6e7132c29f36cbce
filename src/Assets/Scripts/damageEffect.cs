using UnityEngine;

public class damageEffect : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	/// <summary>
	/// Shows the effect for fadeTime seconds. StopEffect is found by name, so renaming it stops the
	/// hide.
	/// </summary>
	public void ShowEffect(){
		GetComponent<SpriteRenderer>().enabled = true;
		GetComponent<Animator>().enabled = true;
		Invoke ("StopEffect", fadeTime);
	}
	void StopEffect(){
		GetComponent<SpriteRenderer>().enabled = false;
	GetComponent<Animator>().enabled = false;
	}
	// Update is called once per frame
	void Update () {
	
	}
	public float fadeTime = 0.2f;
}
