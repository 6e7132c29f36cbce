/*
 * Grows its object from zero to full scale over scaleTime. A restart during growth keeps the full
 * scale saved at the first start rather than the shrunken current one.
 */
using UnityEngine;

public class scaler : MonoBehaviour {
	public void StartScale () {
		if (!scaling){
			fullScale = transform.localScale;
		}
		transform.localScale = Vector3.zero;
		passTime = 0;
		scaling = true;
	}
	void Update () {
		if (scaling){
			passTime += Time.deltaTime;
			transform.localScale = Vector3.Lerp(Vector3.zero, fullScale, Mathf.Min(passTime / scaleTime, 1));
			scaling = passTime < scaleTime;
		}
	}
	public float scaleTime = 0.3f;
	private Vector3 fullScale;
	private float passTime;
	private bool scaling;
}
