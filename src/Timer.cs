/*
 * Measures a lap time from scene start and shows it in a GUIText. The clock stops once the watched
 * wheel has touched a Finish-tagged collider on three frames.
 */
using UnityEngine;

public class Timer : MonoBehaviour {

	public float pastTime;
	public GUIText guiTime;
	public WheelCollider myWC;
	public bool isFinished;
	public int hitCount;

	// Update is called once per frame
	void Update ()
	{
		WheelHit hit = new WheelHit();
		// hitCount rises once per frame of contact, not once per crossing, so resting on the
		// finish for three frames is enough.
		if(myWC.GetGroundHit(out hit) && hit.collider.gameObject.tag == "Finish")
		{
			hitCount++;
			if(hitCount == 3)
				isFinished = true;
		}
		if(!isFinished)
			pastTime += Time.deltaTime;
		// The display updates every frame, and after the finish it shows the frozen time.
		guiTime.text = pastTime.ToString();
	}
}
