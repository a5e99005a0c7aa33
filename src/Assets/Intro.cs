using UnityEngine;

public class Intro : MonoBehaviour {
    
    private float wait;
    public GameObject menu;
    

	// Use this for initialization
	void Start () {
        // The intro ends by itself after 58 seconds unless a click ends it sooner.
        wait = 58f;

    }
	
	// Update is called once per frame
	void Update () {
        wait -= Time.deltaTime;
        if (wait < 0 | Input.GetMouseButtonDown(0))
        { 
            menu.SetActive(true);        
            this.gameObject.SetActive(false);
        }
    }

}
