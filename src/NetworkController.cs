using UnityEngine;

/// <summary>
/// A network controller with no members of its own.
/// </summary>
public class NetworkController : MonoBehaviour {
}
