using UnityEngine;

//in inspector set close and far distances
//will fade in color of all objects with matching z value
//use this for making the objects fade away into the background for distance or fog effect

[System.Serializable]
public class DistanceFade : MonoBehaviour {
	
	public float bgClose = 0;
	public float bgFar = 15;
	
	public float fgFar = 0;
	public float fgClose = -8;
	
	public float customValue = -1; //supply a custom value for all rgb channels to make items fade all away
	public float customAlpha = -1; //set alpha manually
	
	private bool ignoreBlack = true; //don't set black objects to grey -- lazy way to avoid issues with dissapearing objects when changing shaders for example
	
	private int resurseLevels = -1; //all children
	
    public void Start () {
	}
	
	public void SetColor(Transform transform, Renderer renderer, int recurse){

	    if (renderer && renderer.material && renderer.material.HasProperty("_Color")) {
	
	        if(!ignoreBlack || renderer.material.color != new Color(0,0,0,1)){
	

	            // Depth z picks the band: z of 0 or more uses the background range, negative z the
	            // foreground range.
	            float a = transform.position.z;
	            float b = 0;
	
	            if(customValue < 0) {
	                if (!(a < 0))
	                    b = 1 - (a - bgClose) / bgFar - 0.1f;
	                else
	                    b = 1 - (a - fgFar) / fgClose - 0.1f;
	            } else {
	                b = customValue;
	            }
	
	            Color color = renderer.material.color;
	
	            color.r = b;
	            renderer.material.color = color;
	
	            color = renderer.material.color;
	
	            color.g = b;
	            renderer.material.color = color;
	
	            color = renderer.material.color;
	
	            color.b = b;
	            renderer.material.color = color;
	
	            // A negative customAlpha leaves the material's existing alpha untouched.
	            if (customAlpha >=0){
	
	                color = renderer.material.color;
	
	                color.a = customAlpha;
	                renderer.material.color = color;
	            }
	        }
	
	    }
	    if(recurse > 0 || recurse == -1) {
	
	        if(recurse > 0)
	            recurse--;
	
	        for (int i = 0; i < transform.childCount; i++){
	            Transform child = transform.GetChild(i);
	            SetColor(child, child.renderer, recurse);
	        }
	    }
	}
	
	public void Update () {
		SetColor(transform, renderer, resurseLevels);
	}
}
