/*
 * Builds a level-select menu from the saved "LevelCompleted" value: Start unlocks the buttons up
 * to that index, locks the rest, and tints the button at that index green, clamped to the last
 * button. A button click shows the loading image and then loads the named scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour {
    public GameObject loadingImage;
    public Button[] levels;

	// Use this for initialization
	void Start () {
        UpdateMenu();
        // After the last level, the last button is marked.
        levels[System.Math.Min(PlayerPrefs.GetInt("LevelCompleted", 0), levels.Length - 1)].gameObject.GetComponent<Image>().color = Color.green;
	}
	
    void UpdateMenu()
    {
        for (int i = 0; i < levels.Length; i++)
        {
            // Uses <= so the button at the saved index also unlocks: a value of 2 enables buttons
            // 0, 1 and 2.
            if (i <= PlayerPrefs.GetInt("LevelCompleted", 0))
            {
                levels[i].interactable = true;
                levels[i].transform.FindChild("lock").gameObject.SetActive(false);
                levels[i].transform.FindChild("Text").gameObject.SetActive(true);
            }
            else
            {
                levels[i].interactable = false;
                levels[i].transform.FindChild("lock").gameObject.SetActive(true);
                levels[i].transform.FindChild("Text").gameObject.SetActive(false);
            }
        }
    }

    public void LoadNewLevel(string name)
    {
        // Activated before the load call so the image is shown while the scene loads.
        loadingImage.SetActive(true);
        Application.LoadLevel(name);
    }


}
