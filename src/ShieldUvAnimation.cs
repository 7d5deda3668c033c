/*
 * Same scrolling as ShieldAnimation, but on this renderer's own material instance, so other
 * objects are unaffected.
 */
using UnityEngine;

public class ShieldUvAnimation : MonoBehaviour {
	
	public float iSpeed;
	
	Material mMaterial;
	float mTime;
	
	void Start()
	{
		mMaterial = gameObject.renderer.material;
		
		mTime = 0.0f;
	}
	
	void Update()
	{
		mTime += Time.deltaTime * iSpeed;
		mMaterial.SetFloat("_Offset", Mathf.Repeat(mTime, 1.0f));
	}
}
