using UnityEngine;

public class CarMov : MonoBehaviour {
	public float speed;
	// Use this for initialization
	void Start () {
	
	}
	// Update is called once per frame
	void Update () {
		transform.Translate (Vector3.forward * 2f* speed * Time.deltaTime);
	}
}
