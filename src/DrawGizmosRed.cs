using UnityEngine;

/// <summary>
/// Same marker as DrawGizmos but red, radius 1, so the two marker kinds can be told apart.
/// </summary>
public class DrawGizmosRed : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
     public void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawSphere(transform.position, 1f);
    }
}
