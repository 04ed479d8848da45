/*
 * Applies a full-screen camera image effect through a material built from compositeShader. Start
 * makes the camera render a depth texture. The material is created on first use and destroyed in
 * OnDisable; the null check then rebuilds it on the next render. Each rendered frame passes the
 * previous and current view matrices and the tuning fields to the material, then blits source to
 * destination through it.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
[AddComponentMenu ("Image Effects/FPS TPP Horizontal Blur")]
[ExecuteInEditMode]
public class FPSTPPHorizontalBlur : MonoBehaviour {
	public Shader compositeShader = null;

	public int depthMultiplier = 40;
	public int RotationalMultiplier = 10;
	public float minCameraVelocity;
	public bool visualizeDepth;

	private Material m_CompositeMaterial = null;


	private Matrix4x4 viewMatrix;
	
	// Starts the Script
	public void Start () {
		GetComponent<Camera>().depthTextureMode = DepthTextureMode.Depth;
	}
	
	private Material GetCompositeMaterial () {
		if( m_CompositeMaterial == null ) {
			m_CompositeMaterial = new Material(compositeShader);
			m_CompositeMaterial.hideFlags = HideFlags.HideAndDontSave;
		}
		return m_CompositeMaterial;
	}
	
	public void OnDisable () {
		DestroyImmediate (m_CompositeMaterial);
	}
	
	//Creates the Motion BLur Effect
	public void OnRenderImage (RenderTexture source, RenderTexture destination)
	{

		 Material compositeMaterial = GetCompositeMaterial();
		// Order matters: _viewprev receives last frame's matrix before viewMatrix is overwritten, so
		// before the first frame it gets its default value.
		compositeMaterial.SetMatrix("_viewprev",viewMatrix);
	 	// The transposed world-to-camera matrix is kept in the field so the next frame can send it
	 	// as _viewprev.
	 	viewMatrix = GetComponent<Camera>().worldToCameraMatrix.transpose;
		//Set Shader Variables
		compositeMaterial.SetFloat("_depthMultiplier",depthMultiplier);
	 	// Scales the inspector value down, so a minCameraVelocity of 5 reaches the shader as
	 	// 0.005.
	 	compositeMaterial.SetFloat("_minCameraVelocity",minCameraVelocity * 0.001f);
		// The bool goes to the shader as a float flag: 1 when visualizeDepth is set, otherwise 0.
		if(visualizeDepth==true){
	 	compositeMaterial.SetFloat("_depth",1.0f);
		}else{
		compositeMaterial.SetFloat("_depth",0);
		}
		compositeMaterial.SetMatrix("_view",viewMatrix.inverse);
		// Scales the smoothed frame time, so a 0.016 second frame gives 0.0016.
		compositeMaterial.SetFloat("_smoothTime",(Time.smoothDeltaTime * 0.1f));
		compositeMaterial.SetFloat("_Bonus",RotationalMultiplier);
		


		// Render Composite
		Graphics.Blit (source, destination, compositeMaterial);
   	}
}
