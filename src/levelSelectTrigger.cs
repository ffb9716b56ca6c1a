/*
 * Each frame shows @object when mainButton's z is below -19 and hides it at -19 or above; at
 * exactly -19 both checks run and the later hide wins.
 */
using UnityEngine;

[System.Serializable]
public class levelSelectTrigger : MonoBehaviour
{
    public GameObject @object;
    public Transform mainButton;

    public virtual void Update()
    {
        if (!(mainButton.transform.position.z > -19))
            @object.gameObject.SetActiveRecursively(true);

        if (!(mainButton.transform.position.z < -19))
            @object.gameObject.SetActiveRecursively(false);

    }
}
