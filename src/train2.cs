using UnityEngine;

public class train2 : MonoBehaviour {
	public Transform target;
	public GameObject startps,endps;
	public bool car;
	public float speed = 1f;
	public float maxTime = 2f;
	public GameObject[] plantpoint;
	// Use this for initialization
	void Start () {

		plantpoint = new GameObject[2];
		for(int i=0; i< plantpoint.Length; i++)
		{
			plantpoint[i]=GameObject.Find("pp"+(i+1));
		}
	}
	
	// Update is called once per frame
	void Update () {

		 // When car is true the object heads to startps, otherwise to endps, at speed units per second.
		 // The flag flips within 2 units of either end.
		 if(car==true)
		{
			transform.position = Vector3.MoveTowards(transform.position, startps.transform.position, speed * Time.deltaTime);
			// Turns one degree per frame, so the turn rate depends on frame rate.
			transform.Rotate (0f, +1f, 0f);
		}
		else if(car==false)
		{
			transform.position = Vector3.MoveTowards(transform.position, endps.transform.position, speed * Time.deltaTime);
			transform.Rotate (0f, -1f, 0f);
		}
		if(Vector3.Distance(endps.transform.position, transform.position) < 2)
		{
			car = true;
		}
		if(Vector3.Distance(startps.transform.position, transform.position) < 2)
		{
			car = false;
		}
	}
}
