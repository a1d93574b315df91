/*
 * Decides race order at the finish trigger: whichever of the player ("Player") or the opponent
 * ("AICar") enters first finds NowaitForOpponent false, and each arrival sets it true so the
 * second arrival sees it. Both branches record their time through GamePlayController.SetTimer, and
 * the player's arrival also stops the car, moves the camera and sends the time over
 * PhotonController.
 */
using UnityEngine;

public class FinishLine : MonoBehaviour
{
    public bool NowaitForOpponent; 
  public  bool  AICARhitFinish;
    // Use this for initialization
    void Start()
    {
        // Start resets this flag and the controller's win flags before any crossing can happen.
        NowaitForOpponent = false;
        MonoSingleton<GamePlayController>.Instance.IsAICarWin = false;
        MonoSingleton<GamePlayController>.Instance.AICarHitFinish = false;
    }

    // called with a ontriggerenter call if the player hits the finishline
    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            MonoSingleton<GamePlayController>.Instance.stopcar = true;
            MonoSingleton<GamePlayController>.Instance.RaceTimertxt.gameObject.SetActive(false);
            // Player second: the opponent already crossed, so IsAICarWin becomes true; player
            // first: the line turns green.
            if (NowaitForOpponent)
            {
                MonoSingleton<GamePlayController>.Instance.IsAICarWin = true;
            }
            else
            {
                MonoSingleton<GamePlayController>.Instance.IsAICarWin = false;
                MonoSingleton<GamePlayController>.Instance.FinishLine.GetComponent<Renderer>().material.color = Color.green;
            }
            MonoSingleton<GamePlayCameraPositions>.Instance.SetCameraToBack();
            MonoSingleton<GamePlayController>.Instance.FinishLineCol = true;
            MonoSingleton<GamePlayController>.Instance.SetTimer(true);
            Debug.Log(MonoSingleton<GamePlayController>.Instance.RaceTimeCounter + "Payertime");
            NowaitForOpponent = true;
            Debug.Log("Checking");
            MonoSingleton<Linker>.Instance.PhotonController.SendMyTime(MonoSingleton<GamePlayController>.Instance.RaceTimeCounter);
        }
        if (other.gameObject.tag == "AICar")
        {
            // Opponent second: the player already crossed, so the opponent is marked as not
            // winning and FinishLineCol is set; opponent first: the line turns red.
            if (NowaitForOpponent)
            {
                MonoSingleton<GamePlayController>.Instance.IsAICarWin = false;
                MonoSingleton<GamePlayController>.Instance.FinishLineCol = true;
            }
            else
            {
                MonoSingleton<GamePlayController>.Instance.FinishLine.GetComponent<Renderer>().material.color = Color.red;
            }
            MonoSingleton<GamePlayController>.Instance.AICarHitFinish = true;
            Debug.Log(MonoSingleton<GamePlayController>.Instance.RaceTimeCounter + "OpponentTime");
            MonoSingleton<GamePlayController>.Instance.SetTimer(false);
            NowaitForOpponent = true;
        }
    }
}
