using UnityEngine;


/// <summary>
/// this is just an example to follow the player.
/// but you can use your own methods to do the camera move logic.
/// </summary>
public class CameraFollow : MonoBehaviour
{
	private Vector3 offset;             
	
	private Transform _player;
	private bool _init;

    public void Init(Transform player)
    {
		_player = player;
		// The displacement at Init time is kept, so the camera keeps that same offset from the
		// player.
		offset = _player.position - this.transform.position;
		_init = true;
	}
	void Update()
	{
		if (!_init) return;
		
		// At 60 fps the factor is about 0.083, closing roughly 8% of the gap per frame. Lerp
		// clamps the factor at 1 for frames longer than 0.2 s.
		this.transform.position = Vector3.Lerp(this.transform.position, _player.position - offset, Time.deltaTime * 5.0f);
	}
}
