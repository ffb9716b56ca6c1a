/*
 * Each frame moves the attached light's intensity toward maxLight while on, or toward 0.2 while
 * off, by dimSpeed per second. turnOn and turnOff switch which target applies.
 */
using UnityEngine;


public class lightDimmer : MonoBehaviour
{

	public float dimSpeed;
	public float maxLight;
	public bool on;
	public bool off;
	public lightDimmer ()
	{
		this.dimSpeed = 1f;
		this.maxLight = 3.1f;
		this.on = true;
	}

	public virtual void Update ()
	{
		if (this.on) {
			this.light.intensity = Mathf.MoveTowards (this.light.intensity, this.maxLight, Time.deltaTime * this.dimSpeed);
		}

		if (this.off) {
			this.light.intensity = Mathf.MoveTowards (this.light.intensity, 0.2f, Time.deltaTime * this.dimSpeed);
		}
	}

	public virtual void turnOn ()
	{
		this.on = true;
		this.off = false;
	}

	public virtual void turnOff ()
	{
		this.on = false;
		this.off = true;
	}

}
