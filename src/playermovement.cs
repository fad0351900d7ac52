using UnityEngine;

public class playermovement : MonoBehaviour {
    public GameObject PlayerMain;
    public GameObject level1Point;
    // Use this for initialization
    void Start () {

        // Copies the spawn point's position and rotation once, at Start.
        PlayerMain.transform.position = level1Point.transform.position;
        PlayerMain.transform.rotation = level1Point.transform.rotation;
    }
	
	// Update is called once per frame
	void Update () {

        
    }
}
