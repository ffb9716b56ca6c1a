/*
 * Component whose Update is empty, so it adds no per-frame behaviour.
 */
using UnityEngine;

[System.Serializable]
public class bossFireParent : MonoBehaviour
{

	public virtual  void  Update (){
		
	}

}
