/*
 * An empty MonoBehaviour with no fields or callbacks, so attaching it adds no behavior.
 */
using UnityEngine;


public class iCloudPM : MonoBehaviour
{
	public iCloudPM ()
	{
	}

}
