/*
 * Forwards each animation event's string argument to the assigned animEventFun delegate.
 */
using System;
using UnityEngine;

[DisallowMultipleComponent]
public class AnimEventListener : MonoBehaviour {

    public Action<String> animEventFun;
	void onAnimEvent(String aniStr)
    {
        animEventFun(aniStr);
    }
	
}
