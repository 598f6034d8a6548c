/*
 * Breakable prop: the first time anything whose root is tagged Player enters its trigger, it swaps
 * itself for a broken copy at the same pose and scale, plays the glass sound and pushes nearby
 * rigidbodies outward. The debris is removed after five seconds.
 */
using UnityEngine;

public class Break : MonoBehaviour {

	public Transform brokenObject;
    public float magnitudeCol;
    public float radius;
    public float power;
    public float upwards;
	bool IsDone;

	void OnTriggerEnter(Collider collision){
		if(collision.transform.root.tag == "Player"){
			if(IsDone){
				return;
			}
			IsDone = true;
			// Unity destroys the object only at the end of the frame, so its transform is still
			// readable for the spawn and blast below.
			Destroy (gameObject);
			GameObject exp = Instantiate(brokenObject.gameObject, transform.position, transform.rotation);

			if (Audio.instance)
				Audio.instance.OnButtonClick (Audio.instance.GlassBrake);

			exp.transform.localScale = transform.localScale;

			Vector3 explosionPos = transform.position;
		
			// Every rigidbody within radius, including debris just spawned, gets the explosion
			// force.
			Collider[] colliders = Physics.OverlapSphere(explosionPos, radius);
			foreach (Collider hit in colliders) {
				Rigidbody rb = hit.GetComponent<Rigidbody>();
				if (rb){
					rb.AddExplosionForce(power, explosionPos, radius, upwards);
				}
			}
			Destroy(exp, 5f);
		}
   
	}
}
