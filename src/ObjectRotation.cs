using UnityEngine;

/// <summary>
/// Spins at speed degrees per second about each enabled local axis; enabling several combines the
/// rotations.
/// </summary>
public class ObjectRotation : MonoBehaviour {

	public float speed;
	public bool x,y,z;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if(x)
			transform.Rotate(speed * Time.deltaTime,0,0);

		if(y)
			transform.Rotate(0,speed * Time.deltaTime,0);

		if(z)
			transform.Rotate(0,0,speed * Time.deltaTime);

	}

}
