/*
 * Keeps a player's currency balance saved in PlayerPrefs under the "currency" key and shown on a
 * TextMesh label. Start loads and shows the saved balance. Each add and spend method re-reads the
 * stored value, changes it, updates the label and writes it back, so the stored key, not the
 * field, holds the real balance.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class CurrencyTracker : MonoBehaviour
{
	/// <summary>
	/// Cached copy of the balance, overwritten from PlayerPrefs at the start of every add or spend
	/// call.
	/// </summary>
	public int currency;

	public TextMesh currencyGUI;

	public int currLocal;

	public int currCloud;

	public virtual void Start()
	{
		// PlayerPrefs.GetInt yields 0 when the key has never been saved, so a fresh install starts
		// at 0.
		currency = PlayerPrefs.GetInt("currency");
		// Concatenating the empty string with the count turns it into label text, e.g. 42 becomes
		// "42".
		currencyGUI.text = RuntimeServices.op_Addition(string.Empty, currency);
	}

	public virtual void OnDestroy()
	{
	}

	public virtual void add1()
	{
		// Reloading first means a value written to the key by another object is not lost when this
		// one adds.
		currency = PlayerPrefs.GetInt("currency");
		currency++;
		currencyGUI.text = RuntimeServices.op_Addition(string.Empty, currency);
		PlayerPrefs.SetInt("currency", currency);
	}

	public virtual void add2()
	{
		currency = PlayerPrefs.GetInt("currency");
		currency += 2;
		currencyGUI.text = RuntimeServices.op_Addition(string.Empty, currency);
		PlayerPrefs.SetInt("currency", currency);
	}

	public virtual void add5()
	{
		currency = PlayerPrefs.GetInt("currency");
		currency += 5;
		currencyGUI.text = RuntimeServices.op_Addition(string.Empty, currency);
		PlayerPrefs.SetInt("currency", currency);
	}

	public virtual void add10()
	{
		currency = PlayerPrefs.GetInt("currency");
		currency += 10;
		currencyGUI.text = RuntimeServices.op_Addition(string.Empty, currency);
		PlayerPrefs.SetInt("currency", currency);
	}

	public virtual void add20()
	{
		currency = PlayerPrefs.GetInt("currency");
		currency += 20;
		currencyGUI.text = RuntimeServices.op_Addition(string.Empty, currency);
		PlayerPrefs.SetInt("currency", currency);
	}

	public virtual void add100()
	{
		currency = PlayerPrefs.GetInt("currency");
		currency += 100;
		currencyGUI.text = RuntimeServices.op_Addition(string.Empty, currency);
		PlayerPrefs.SetInt("currency", currency);
	}

	public virtual void spend1()
	{
		currency = PlayerPrefs.GetInt("currency");
		// A purchase the balance can't cover is ignored: nothing changes, the label stays and
		// nothing is saved.
		if (currency >= 1)
		{
			currency--;
			currencyGUI.text = RuntimeServices.op_Addition(string.Empty, currency);
			PlayerPrefs.SetInt("currency", currency);
		}
	}

	public virtual void spend3()
	{
		currency = PlayerPrefs.GetInt("currency");
		// With 7 stored the balance becomes 4 and is saved; with 2 stored the method returns with
		// no effect.
		if (currency >= 3)
		{
			currency -= 3;
			currencyGUI.text = RuntimeServices.op_Addition(string.Empty, currency);
			PlayerPrefs.SetInt("currency", currency);
		}
	}

	public virtual void spend5()
	{
		currency = PlayerPrefs.GetInt("currency");
		if (currency >= 5)
		{
			currency -= 5;
			currencyGUI.text = RuntimeServices.op_Addition(string.Empty, currency);
			PlayerPrefs.SetInt("currency", currency);
		}
	}

	public virtual void spend10()
	{
		currency = PlayerPrefs.GetInt("currency");
		if (currency >= 10)
		{
			currency -= 10;
			currencyGUI.text = RuntimeServices.op_Addition(string.Empty, currency);
			PlayerPrefs.SetInt("currency", currency);
		}
	}

	public virtual void spend20()
	{
		currency = PlayerPrefs.GetInt("currency");
		if (currency >= 20)
		{
			currency -= 20;
			currencyGUI.text = RuntimeServices.op_Addition(string.Empty, currency);
			PlayerPrefs.SetInt("currency", currency);
		}
	}
}
