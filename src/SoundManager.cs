/*
 * Only holds nine inspector-assigned sound effect clips for hits and destruction; nothing here
 * plays them.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
	
	//default SFX audio clips for music manager
	public AudioClip hitShield;
	public AudioClip hitShieldHard;
	public AudioClip hitHull;
	public AudioClip hitHullHard;
	public AudioClip destroyed;
	public AudioClip hitAsteroids;
	public AudioClip destroyAsteroids;
	public AudioClip hitPlanetoid;
	public AudioClip destroyPlanetoid;
	
	void Awake()
	{
	}
}
