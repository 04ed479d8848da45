/*
 * Runs a timed speed effect on the main camera. Setting initializeEffect starts a coroutine that
 * spawns a copy of the effect prefab at the camera, parents it there, and destroys it after
 * effectDuration seconds. While effectOn is true, Update eases the camera field of view toward
 * 120. Otherwise it eases it back toward 60. Update also sets the prefab's particle size from
 * effectIntensity each frame.
 */
using System.Collections;
using UnityEngine;

public class SpeedEffect : MonoBehaviour
{
public GameObject effect;
public float effectDuration = 5;
public AudioClip speedSFX;	
public Color[] effectColor;
public EffectIntensity effectIntensity;

[HideInInspector]
public Transform mainCam;
[HideInInspector]
public bool effectOn = false;
[HideInInspector]
public bool initializeEffect = false;
[HideInInspector]
public float camFov;

public void Start()
{
// The animator is read from the prefab, not a clone, so the colours set here are carried into
// every later clone.
ParticleAnimator cloneAnimator = effect.GetComponent(typeof(ParticleAnimator)) as ParticleAnimator;
mainCam = GameObject.FindWithTag("MainCamera").transform;
camFov = (mainCam.GetComponent("Camera") as Camera).fieldOfView;
cloneAnimator.colorAnimation = effectColor;

}

public void Update(){
//Effect Intensity Controller
( mainCam.GetComponent("Camera") as Camera).fieldOfView = camFov;
	if(initializeEffect==true)
	{
		if(effectOn==false){
			StartCoroutine(theEffect());
		}
	}
	
		// StartCoroutine runs theEffect up to its first yield, so effectOn is already true here. A
		// trigger set while an effect is running is cleared without starting another.
		if(effectOn==true && initializeEffect==true)
		{
			initializeEffect = false;
		}
		if(effectOn==true){
// Lerp with t equal to deltaTime moves a fixed share of the gap per frame: from 60 with a 0.02 s
// frame, 60 + 60 × 0.02 = 61.2.
camFov = Mathf.Lerp (camFov,120, 1 * Time.deltaTime);		
		}
		
	if(effectOn==false){
	camFov = Mathf.Lerp (camFov,60, 1 * Time.deltaTime);	
	}
	
	if(effectIntensity== EffectIntensity.Low){
(        effect.GetComponent("ParticleRenderer") as ParticleRenderer).maxParticleSize = 0.001f;
	}
	
		if(effectIntensity== EffectIntensity.Medium){
(        effect.GetComponent("ParticleRenderer") as ParticleRenderer).maxParticleSize = 0.005f	;
	}
	if(effectIntensity== EffectIntensity.High){
	(        effect.GetComponent("ParticleRenderer") as ParticleRenderer).maxParticleSize = 0.01f;
	}
	

}

public IEnumerator theEffect(){
GameObject clone = null;

	if (effectOn==false)
		{
		// The clone starts at the camera's position and rotation, so the y and z copies below
		// leave those components unchanged. Only zeroing x changes the rotation.
		clone = Instantiate (effect, mainCam.transform.position,mainCam.transform.rotation);
		
			Quaternion rotation = clone.transform.rotation;
			rotation.x=0;
			clone.transform.rotation = rotation;
			rotation = clone.transform.rotation;
			rotation.y=mainCam.transform.rotation.y;
			clone.transform.rotation = rotation;
			rotation = clone.transform.rotation;
			rotation.z=mainCam.transform.rotation.z;
			clone.transform.rotation = rotation;
			clone.transform.parent = mainCam;
			initializeEffect = false;
			effectOn = true;
		}
		
	if(effectOn==true)
	{
		// The effect stays on for effectDuration seconds. Clearing effectOn afterwards lets Update
		// ease the field of view back to 60.
		yield return new WaitForSeconds(effectDuration);		
        Destroy (clone.gameObject);
		effectOn = false;
		
	}
}
}
