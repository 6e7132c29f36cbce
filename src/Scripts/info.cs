/*
 * Draws the health and damage numbers as GUI labels beside the screen positions of two scene
 * points on every GUI pass. SetInfo sets both values and a size scale; until it runs, scale is 0
 * and the labels have no size.
 */
using UnityEngine;

public class info : MonoBehaviour {

	public Transform healthPoint;
	public Transform damagePoint;
	[HideInInspector]
    private int damage;
	[HideInInspector]
    private int health;
    private float scale;
    // Use this for initialization
	void Start () {
	
	}

    public void SetInfo(int hp, int attack, float sc)
    {
        health = hp;
        damage = attack;
        scale = sc;
    }

    void OnGUI()
    {
        GUI.skin.label.fontSize = (int)(12 * scale);
        GUI.skin.label.alignment = TextAnchor.MiddleLeft;
        Vector2 pos = Camera.main.WorldToScreenPoint(healthPoint.position);
        // Screen points count y from the bottom, GUI rectangles from the top, so y is flipped.
        pos.y = Screen.height - pos.y;

        Vector2 d_pos = Camera.main.WorldToScreenPoint(damagePoint.position);
        d_pos.y = Screen.height - d_pos.y;
        
        // Raising the top by half the label height centres it on the point; with scale 2 the label
        // is 60 tall and starts 30 above.
        GUI.Label(new Rect(pos.x, pos.y - 15 * scale, 50 * scale, 30 * scale), health.ToString());
        GUI.Label(new Rect(d_pos.x, d_pos.y - 15 * scale, 50 * scale, 30 * scale), damage.ToString());


    }
	
}
