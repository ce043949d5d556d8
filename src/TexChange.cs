/*
 * On screens whose longer side is at most 960 pixels, switches this renderer's material to the
 * mobile bumped-specular shader with the low texture and bump map. Larger screens keep the
 * material unchanged.
 */
using UnityEngine;

public class TexChange : MonoBehaviour {

	public Texture2D texture_low;
	public Texture2D texture_low_bump;

	// Bump Effect
	Shader Bump_Spec;
	Shader Diff;
	Shader Bump_Diff;
	
    void Start () 
	{
		int height=Screen.height;
		int width=Screen.width;

		int maxResolution=height>width?height:width;

		if(maxResolution<=960)
		{
			Bump_Spec = Shader.Find("Mobile/Bumped Specular");
			
			renderer.material.shader = Bump_Spec;
			renderer.material.SetTexture ("_MainTex", texture_low);
			renderer.material.SetTexture ("_BumpMap", texture_low_bump);
			Debug.Log("Texture Low Loaded Sucessfully...");

		}
	}
}
