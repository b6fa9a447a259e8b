/*
 * Destroys its GameObject once the time summed from frame deltas exceeds lifeTime seconds.
 */
using UnityEngine;

public class AutoDestroy : MonoBehaviour {
	public float lifeTime = 1f;

	private float activeTime = 0;
	private void Start ()
	{
		activeTime = 0;
	}
	
	void Update () {
		activeTime += Time.deltaTime;
		if (activeTime > lifeTime)
		{
			GameObject.Destroy(gameObject);
		}
	}
}
