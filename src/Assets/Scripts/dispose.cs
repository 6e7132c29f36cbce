/*
 * A marker component with no code of its own.
 */
using UnityEngine;

public class dispose : MonoBehaviour {
}
