/*
 * Dims the assigned light to 0.2 for about two seconds after a Truck-tagged collider enters this
 * trigger, then sets it to 0.6. Entries during the dim period do not extend it.
 */
using UnityEngine;

public class LightHandler : MonoBehaviour {

	public Light DirectionalLight;
	private bool IsEnter=false;
	private float Timer;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(IsEnter==true)
		{
			Timer+=Time.deltaTime;
			DirectionalLight.intensity=0.2f;
			if(Timer>2.0f)
			{
				DirectionalLight.intensity=0.6f;
				IsEnter=false;
				Timer=0.0f;
			}
		}
	}
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "Truck")
		{
			IsEnter=true;
		}
	}
}
