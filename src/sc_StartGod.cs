/*
 * Keeps this object alive across scene loads and publishes it as StartGM for sc_Spawn to read,
 * then opens the menu scene if the PassTutorial preference exists, otherwise the tutorial.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class sc_StartGod : MonoBehaviour {

    public static sc_StartGod StartGM;
    public GameObject TutorialObjects, MenuObjects, MainGameObjects;
    public bool resetSave;
	// Use this for initialization
	void Awake () {

        DontDestroyOnLoad(gameObject);
        StartGM = GetComponent<sc_StartGod>();
        
    }
	
	void Start () {
        if (PlayerPrefs.HasKey("PassTutorial"))
        {
            SceneManager.LoadScene("scene Menu");
        }
        else
        {
            SceneManager.LoadScene("scene Tutorial");
        }
    }
}
