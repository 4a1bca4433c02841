/*
 * After the Player enters, brightens the grey ambient light from its red level at the moment of
 * entry up to full white as the player crosses the box collider along x, then stops.
 */
using UnityEngine;

public class TriggerRestoreAmbientLight : MonoBehaviour {
	
	bool done = false;
	bool started = false;
	float initValue = 0.0f;
	Transform player;
	
	public void Start()
	{	
		player = GameObject.FindWithTag("Player").transform;
	}
	
	public void OnTriggerEnter( Collider other)
	{
		if (done) return;
		
		if(other.gameObject.tag == "Player" && !started)
		{
			Debug.Log("player entered");
            started = true;
            initValue = RenderSettings.ambientLight.r;;
		}
	}
	
	public void Update()
	{
		if (started && !done)
		{
			float startx = transform.position.x - (((BoxCollider)collider).size.x/2);
			// Example: a box centred at x 10 and 4 wide gives startx 8, so a player at x 9 gives t
			// 0.25.
			float t = (player.position.x - startx) / ((BoxCollider)collider).size.x;
			t = Mathf.Max(t,0);
			t = Mathf.Min(t,1);
			
			float nextLight = (1.0f - initValue)*t + initValue;
			RenderSettings.ambientLight = new Color(nextLight,nextLight,nextLight);
			if (t >= 1) done = true;
		}
		
		
	}
	
	
	
}
