/*
 * Static helpers for scene objects: lookup by name, visibility and alpha changes across a
 * transform's hierarchy, and texture or shader swaps loaded by path.
 */
using UnityEngine;

public class Tools  {
	public Tools(){

	}
	
	public static void changeTexture(Renderer r,string str){
		
		r.material.mainTexture= Resources.Load(str) as Texture;
		
	}
	
	//显示隐藏整个节点
	public static void setVisibleAll(Transform t,bool v){
		
		
		if ( t.renderer) {
			t.renderer.enabled = v;
		}
		
		// GetComponentsInChildren returns the transform itself plus its active descendants, so
		// inactive children keep their renderer state.
		Transform[]  children = t.GetComponentsInChildren<Transform>();
		
		foreach (Transform gt in children) {
			
			if (gt.renderer) {
				gt.renderer.enabled = v;
				
			}
			
			
			
		}
	}
	
	public static void setOpacityAll(Transform t, float v){
		
		if (t.renderer) {
			
			// Every material on the root keeps its RGB. Only the alpha becomes v.
			Material[] ms = t.renderer.materials;
			
			foreach (Material m in ms) {
				
				{
					Color c = m.color;
					m.color = new Color(c.r,c.g,c.b,v);
				}
				
			}
			t.renderer.materials = ms;
			
		}
		
		Transform[]  children = t.GetComponentsInChildren<Transform>();
		
		// Only the first material of each child has its alpha changed, unlike the root, where
		// every material is updated.
		foreach (Transform gt in children) {
			
			if (gt.renderer) {
				
				Color c = gt.renderer.material.color;
				gt.renderer.material.color = new Color(c.r,c.g,c.b,v);
				
			}
		}
	}
	
	public static void setOpacity(Renderer r, float v){
		if (r) {
			Material[] ms = r.materials;
			
			foreach (Material m in ms) {
				
				{
					Color c = m.color;
					m.color = new Color(c.r,c.g,c.b,v);
				}
				
			}
			r.materials = ms;
		}
	}
	
	public static Transform FindChild(Transform t,string name){
		
		// The search includes t itself and returns the first match in hierarchy order, or null if
		// there is none.
		Transform[]  children = t.GetComponentsInChildren<Transform>();
		
		foreach (Transform gt in children) {
			if (gt.name == name) {
				return gt;
			}
		}
		
		return null;
	}
	
	
	public static bool isPortrait(float w, float h){
		
		// Equal sides count as portrait, so 1024x1024 returns true.
		bool b = true;
		if (w > h) {
			b = false;
		}
		
		return b;
	}
	
	public static GameObject getGameObject(string id){
		
		return GameObject.Find(id);

	}

	public static void changeShader(Renderer r,string sh){
		Shader s = Shader.Find(sh);
		
		r.material.shader = s;
	}
	
	public static void changeShaderAll(Renderer r,string sh){
		
		Shader s = Shader.Find(sh);
		
		foreach (Material m in r.materials) {
			m.shader = s;
		}

	}
	

	/// <summary>
	/// The named object must exist and have a renderer. It is disabled and also made fully
	/// transparent.
	/// </summary>
	public static void hide(string id){
		Renderer r1 = Tools.getGameObject(id).renderer;
		r1.enabled = false;
		Tools.setOpacity(r1,0);

	}
}
