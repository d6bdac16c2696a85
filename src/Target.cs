/*
 * Holds a GameObject with a position and Euler angles; the constructor overwrites the x and y
 * defaults.
 */
using UnityEngine;


public class Target {

	public GameObject gameObject;
	public float x=-0.1f;
	public float y=0.3f;
	public float z;
	public float angleX;
	public float angleY;
	public float angleZ;

	public Target(GameObject gameObject,float x,float y,float z,float angleX,float angleY,float angleZ){
		this.gameObject=gameObject;
		this.x=x;
		this.y=y;
		this.z=z;
		this.angleX=angleX;
		this.angleY=angleY;
		this.angleZ=angleZ;
	}

}
