using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Maps the phone's back key (Escape) to this object's button, or to a quit prompt on the main
/// menu.
/// </summary>
public class AndroidBackButton : MonoBehaviour {
	public bool isMainMenu;

	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void LateUpdate()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (!isMainMenu)
			{
				// A Button component is required on this object.
				GetComponent<Button>().onClick.Invoke();
			}
			else
			{
				Message.instance.ShowResultMessage("Are you sure you want to quit?", MessageboxCase.ExitGame);
			}
		}
	}
}
