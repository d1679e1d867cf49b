/*
 * Homes on the object named "Cube", which is found once at start; each frame it faces that target
 * and moves forward 8 units per second.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class missile : MonoBehaviour
{
	public GameObject target;

	public virtual void Start()
	{
		target = GameObject.Find("Cube");
	}
	
	public virtual void Update()
	{
		transform.LookAt(target.gameObject.transform);
		transform.Translate(Vector3.forward * 8 * Time.deltaTime);
	}
	
	public virtual void Main()
	{
	}
	
}
