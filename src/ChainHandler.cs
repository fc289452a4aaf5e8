using UnityEngine;

/// <summary>
/// Moves this gate to one of six fixed poses, advancing one pose each time a Truck enters its
/// trigger. The counter starts at 0, so nothing moves before the first entry.
/// </summary>
public class ChainHandler : MonoBehaviour {

	private int counter;
	private bool Entered=false;
	// Use this for initialization
	void Start () {
	}
	// Update is called once per frame
	void Update () {
		// Entered makes each pose apply once per entry. Several entries in one frame apply only
		// the final count.
		if(counter==1&&Entered==true)
		{
			gameObject.transform.position=new Vector3(586.72f,93.87f,1132.9f);
			gameObject.transform.rotation=Quaternion.Euler(90,347.9f,0.0f);
			Entered=false;
		}
		if(counter==2&&Entered==true)
		{
			
			gameObject.transform.position=new Vector3(222.82f,108.87f,1054.2f);
			gameObject.transform.rotation=Quaternion.Euler(90,27.8f,0.0f);
			Entered=false;
		}
		
		if(counter==3&&Entered==true)
		{
			
			gameObject.transform.position=new Vector3(409.816f, 105.37f, 671.82f);
			gameObject.transform.rotation=Quaternion.Euler(90,310.5f,0.0f);
			Entered=false;
		}
		if(counter==4&&Entered==true)
		{
			
			gameObject.transform.position=new Vector3(647.816f, 108.24f, 673.65f);
			gameObject.transform.rotation=Quaternion.Euler(90,235.5f,0.0f);
			Entered=false;
		}
		
		if(counter==5&&Entered==true)
		{
			
			gameObject.transform.position=new Vector3(980.346f, 118.6f, 561f);
			gameObject.transform.rotation=Quaternion.Euler(90,235.3f,0.0f);
			Entered=false;
		}
		if(counter==6&&Entered==true)
		{
			
			gameObject.transform.position=new Vector3(1140.030f, 106.6f, 541.6f);
			gameObject.transform.rotation=Quaternion.Euler(90,213.3f,0.0f);
			Entered=false;
		}
		// The seventh entry resets counter to 1 with Entered still true, so the gate moves to
		// pose 1 on the following frame.
		if(counter==7)
		{
			counter=1;
		}
	}
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "Truck")
		{
			Entered=true;
			counter++;
			print("-- "+counter);
		}
	}
}
