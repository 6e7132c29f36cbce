/*
 * Grows this sprite toward endScale once StartSpread makes it visible, then destroys the object
 * after SpreadTime seconds of spreading.
 */
using UnityEngine;

public class MagicWall : MonoBehaviour {
	public float SpreadTime;
	private bool spreading;
	public Vector3 endScale = new Vector3(10, 10, 10);
	void Start () {
		
	}
	
	public void StartSpread()
	{
		spreading = true;
		GetComponent<SpriteRenderer> ().enabled = true;
	}

	// Update is called once per frame
	void Update () {
		if(spreading)
		{
			// Each frame closes 15% of the remaining gap, so the growth eases out and depends on
			// frame rate.
			transform.localScale = Vector3.Lerp (transform.localScale, endScale,0.15f);
			SpreadTime -= Time.deltaTime;
			if(SpreadTime <=0)
			{
				Destroy (gameObject);
			}
		}
		
	}
}
