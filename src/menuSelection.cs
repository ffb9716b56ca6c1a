/*
 * Hides every menu2 object when overworld is 1 and shows them all when it is 0; other values leave
 * them as the scene set them.
 */
using UnityEngine;

[System.Serializable]
public class menuSelection : MonoBehaviour
{
    public GameObject[] menu2;
    public int overWorld;

    public virtual void Start()
    {
        overWorld = PlayerPrefs.GetInt("overworld");


        if (overWorld == 1)
        {
            foreach (GameObject b in menu2)
            {
                b.SetActive(false);
            }
        }

        if (overWorld == 0)
        {
            foreach (GameObject b in menu2)
            {
                b.SetActive(true);
            }
        }
    }
}
