/*
 * Backs an options screen: the sliders start at the global music and effect volumes, the change
 * methods write a new value back to Globales, and retourMenu loads the "menu" scene.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityEngine.UI;

[Serializable]
public class options : MonoBehaviour
{
	public Slider sliderMusique;

	public Slider sliderEffet;

	public virtual void Start()
	{
		sliderMusique.value = Globales.volumeMusique;
		sliderEffet.value = Globales.volumeEffet;
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void changerVolumeMusique(float volume)
	{
		Globales.volumeMusique = volume;
	}
	
	public virtual void changerVolumeEffet(float volume)
	{
		Globales.volumeEffet = volume;
	}
	
	public virtual void retourMenu()
	{
		Application.LoadLevel("menu");
	}
	
	public virtual void Main()
	{
	}
}
