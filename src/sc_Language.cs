/*
 * Swaps in the EN_Text sprite unless the system language is one of the three Chinese settings,
 * which keep the existing sprite.
 */
using UnityEngine;

public class sc_Language : MonoBehaviour {
	public Sprite EN_Text;
	
	void Awake () {
		if (Application.systemLanguage != SystemLanguage.ChineseTraditional
		    && Application.systemLanguage != SystemLanguage.ChineseSimplified
		    && Application.systemLanguage != SystemLanguage.Chinese) {
			GetComponent<SpriteRenderer>().sprite = EN_Text;
		}
	}
}
