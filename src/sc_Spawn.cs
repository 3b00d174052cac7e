/*
 * Spawns at the origin the prefab that the persistent sc_StartGod holds for this scene, chosen by
 * sceneNumber (0 tutorial, 1 menu, any other value main game), then removes itself.
 */
using UnityEngine;

public class sc_Spawn : MonoBehaviour {

    public int sceneNumber;
	// Use this for initialization
	void Start () {

        GameObject inst;

        if (sceneNumber == 0)
        {
            inst = sc_StartGod.StartGM.TutorialObjects;
        }
        else if (sceneNumber == 1)
        {
            inst = sc_StartGod.StartGM.MenuObjects;
        }
        else
        {
            inst = sc_StartGod.StartGM.MainGameObjects;
        }
        Instantiate(inst, Vector2.zero, Quaternion.identity);
        Destroy(gameObject);
    }
}
