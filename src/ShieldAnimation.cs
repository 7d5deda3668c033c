/*
 * Advances the _Offset float of the assigned material by iSpeed per second, wrapped into 0 to 1.
 */
using UnityEngine;

public class ShieldAnimation : MonoBehaviour {
	
	public Material iShieldMat;
	public float iSpeed;
	
	Material mMaterial;
	float mTime;
	
	void Start()
	{
		mMaterial = iShieldMat;
		mTime = 0.0f;
	}
	
	void Update()
	{
		mTime += Time.deltaTime * iSpeed;
		mMaterial.SetFloat("_Offset", Mathf.Repeat(mTime, 1.0f));
	}
}
