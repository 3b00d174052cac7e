/*
 * Shows a loading screen while the "StartGod" prefab loads asynchronously from Resources, then
 * spawns it. Each frame the gear spins and the bar's width follows load progress. Gear, text and
 * bar fade in together until loading ends, then fade out, and at zero alpha the prefab is spawned
 * at the origin.
 */
using UnityEngine;

public class sc_Load : MonoBehaviour {

    ResourceRequest re;
    private bool loaded;
    private Transform trGear, trBar;
    private SpriteRenderer sprGear, sprText, sprBar;
    private float alpha;
	// Use this for initialization
	void Start () {
        re = Resources.LoadAsync("StartGod");
        // Child order matters: 0 is the gear, 1 the text and 2 the bar.
        trGear = transform.GetChild(0);
        trBar = transform.GetChild(2);
        sprGear = trGear.GetComponent<SpriteRenderer>();
        sprText = transform.GetChild(1).GetComponent<SpriteRenderer>();
        sprBar = trBar.GetComponent<SpriteRenderer>();
    }
	
	// Update is called once per frame
	void Update () {
        trGear.Rotate(0, 0, -2);
        trBar.localScale = new Vector2(re.progress, 1);
        if (!loaded)
        {
            if (alpha < 1)
            {
                alpha += .05f;
            }
            if (re.isDone)
            {
                loaded = true;
                
            }
        }
        else
        {
            // Fade-out starts as soon as loading is done, even partway through the fade-in: from
            // alpha 0.5 it takes about ten frames.
            if (alpha > 0)
            {
                alpha -= .05f;
            }
            else
            {
                // Spawned once: this script stops here.
                var inst = re.asset as GameObject;
                Instantiate(inst, Vector2.zero, Quaternion.identity);
                enabled = false;
            }
        }

        sprBar.color = sprText.color = sprGear.color = new Color(1, 1, 1, alpha);
	}
}
