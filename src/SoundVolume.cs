/*
 * Volume and mute settings; Init sets Voice to 1.0, not its initial 2.0.
 */
using UnityEngine;


public class SoundVolume{
	public float BGM 	= 1.0f;
	public float Voice 	= 2.0f;
	public float SE 	= 1.0f;
	public bool  Mute	= false;

	public void Init(){
		BGM 	= 1.0f;
		Voice 	= 1.0f;
		SE		= 1.0f;
		Mute	= false;
	}
}
