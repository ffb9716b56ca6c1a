/*
 * Gives every costume piece an argument-free show and hide method, each forwarding to show with a
 * fixed piece number and state; a piece's visibility is just its GameObject's active flag, so
 * nothing else is tracked.
 */
using UnityEngine;

[System.Serializable]
public class costumeselector : MonoBehaviour {

	// The costume pieces worn by the shop's character: sN shows piece N, hN hides it.
	public GameObject[] costumes;

	/// <summary>
	/// piece counts from 1, so show(1, …) sets costumes[0] and show(15, …) sets costumes[14]; the
	/// array needs at least that many entries or the index throws, and a hidden piece's children go
	/// inactive with it.
	/// </summary>
	public virtual void show (int piece, bool on) {
		costumes[piece - 1].SetActive(on);
	}

	public virtual void s1 () {
		show(1, true);
	}

	public virtual void h1 () {
		show(1, false);
	}

	public virtual void s2 () {
		show(2, true);
	}

	public virtual void h2 () {
		show(2, false);
	}

	public virtual void s3 () {
		show(3, true);
	}

	public virtual void h3 () {
		show(3, false);
	}

	public virtual void s4 () {
		show(4, true);
	}

	public virtual void h4 () {
		show(4, false);
	}

	public virtual void s5 () {
		show(5, true);
	}

	public virtual void h5 () {
		show(5, false);
	}

	public virtual void s6 () {
		show(6, true);
	}

	public virtual void h6 () {
		show(6, false);
	}

	public virtual void s7 () {
		show(7, true);
	}

	public virtual void h7 () {
		show(7, false);
	}

	public virtual void s8 () {
		show(8, true);
	}

	public virtual void h8 () {
		show(8, false);
	}

	public virtual void s9 () {
		show(9, true);
	}

	public virtual void h9 () {
		show(9, false);
	}

	public virtual void s10 () {
		show(10, true);
	}

	public virtual void h10 () {
		show(10, false);
	}

	public virtual void s11 () {
		show(11, true);
	}

	public virtual void h11 () {
		show(11, false);
	}

	public virtual void s12 () {
		show(12, true);
	}

	public virtual void h12 () {
		show(12, false);
	}

	public virtual void s13 () {
		show(13, true);
	}

	public virtual void h13 () {
		show(13, false);
	}

	public virtual void s15 () {
		show(15, true);
	}

	public virtual void h15 () {
		show(15, false);
	}
}
