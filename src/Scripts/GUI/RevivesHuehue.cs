using UnityEngine;

public class RevivesHuehue : MonoBehaviour {
    public UILabel text;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	    // Polled every frame; shows 0 until "li" has been written.
	    text.text = PlayerPrefs.GetInt("li", 0).ToString();
	}
}
