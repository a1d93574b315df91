/*
 * Stops two movements on contact: a collider tagged "Weight" clears GamePlayController.DragWeight,
 * and one tagged "VisualCollider" clears GameManager.VisualWeightMove, which Start sets to true.
 */
using UnityEngine;

public class ClampWeight : MonoBehaviour {

    bool weightmove;
	// Use this for initialization
	void Start () {
        MonoSingleton<GameManager>.Instance.VisualWeightMove = true;
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    public void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Weight")
        {
            MonoSingleton<GamePlayController>.Instance.DragWeight = false;
        }
        if(other.gameObject.tag == "VisualCollider")
        {
            MonoSingleton<GameManager>.Instance.VisualWeightMove = false;
        }

      
    }
}
