/*
 * Empty networked behaviour with no members of its own; it adds nothing beyond what
 * NetworkBehaviour provides.
 */
using UnityEngine;
using UnityEngine.Networking;

public class EmptyNetworkScript : NetworkBehaviour {
}
