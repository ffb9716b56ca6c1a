/*
 * Declares an empty serializable component with no fields or behaviour.
 */
using System;
using UnityEngine;

[Serializable]
public class SepiaTrigger : MonoBehaviour
{
}
