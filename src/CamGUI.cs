/*
 * Draws an on-screen "Effect On" toggle each GUI pass and enables or disables this object's
 * FPSTPPHorizontalBlur component to match it.
 */
using UnityEngine;

public class CamGUI : MonoBehaviour
{


public bool on;

public void OnGUI () {
	on = GUI.Toggle (new Rect (10, 10, 100, 100), on, "Effect On");
	 if (on==true) {
	 (GetComponent("FPSTPPHorizontalBlur") as MonoBehaviour).enabled=true ;
 } else {
   (GetComponent("FPSTPPHorizontalBlur") as MonoBehaviour).enabled=false ;
}
}
}
