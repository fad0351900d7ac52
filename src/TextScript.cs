using UnityEngine;

public class TextScript : MonoBehaviour {

	public float textspeed = 100f;
	public float timer = 1f;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        ScoretextDeviate();
    }

    /// <summary>
    /// Timer starts at 1 and the object is destroyed once it passes 2, so the text rises for about
    /// one second.
    /// </summary>
    void ScoretextDeviate(){
        timer += Time.deltaTime;
        transform.Translate(0f, textspeed * Time.deltaTime, 0f);
        if (timer > 2.0f)
        {
            Destroy(gameObject);
        }
    }
}
