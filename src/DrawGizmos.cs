using UnityEngine;

/// <summary>
/// Marks an object in the editor with a yellow sphere of radius 1, visible even when not selected.
/// </summary>
public class DrawGizmos : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
     public void OnDrawGizmos()
    {
        Gizmos.color = Color.yellow;
        Gizmos.DrawSphere(transform.position, 1f);
    }
}
