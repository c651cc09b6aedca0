using UnityEngine;

/// <summary>
/// On the truck: hitches the trailer that its trigger meets, which then follows the truck.
/// </summary>
public class TrailerConnector : MonoBehaviour {

	Transform trailer;

	void OnTriggerEnter(Collider col){
		if (trailer == null && col.gameObject.tag == "Trailer")
		{
			trailer = col.transform;
			trailer.SetParent(transform);
		}
	}

	public void DetachTrailer(){
		trailer.SetParent(null);
		trailer = null;
	}
}
