using UnityEngine;

// this script handles all the camera movement at different stages of the game
public class GamePlayCameraPositions : MonoSingleton<GamePlayCameraPositions>
{
    public Transform[] CameraPositions;
    public Transform Cameraposition2;

    // used for moving camera
    public bool _ismoveCamera;

    // used for moving camera
    float _timer;

    public Transform TargetLookAt;
    bool racestarts = true;
    bool isfollow;

    Vector3 velocity = Vector3.zero;

    public bool dontmove;
	// Use this for initialization
	void Awake () {
        MonoSingleton<GamePlayCameraPositions>.Instance = this;
	}

    void Start()
    {
        isfollow = false;
        // Following starts 6.5 seconds in, then one second later the camera is parented to the
        // target.
        Invoke("CanMove",6.5f);
    }

    void CanMove()
    {
            isfollow = true;
            _ismoveCamera = false;
        Invoke("DontMove",1f);
        dontmove = true;
    }

    void DontMove()
    {
        // From here on the camera rides with the target's transform.
        transform.parent = TargetLookAt.transform;
        dontmove = false;
    }

    void Update()
    {
        if (isfollow)
        {
            // Trails the target on x only; y and z are fixed at 3 and 7 in world space.
            transform.position = Vector3.SmoothDamp(transform.position, new Vector3(TargetLookAt.transform.position.x - 1f, 3, 7), ref velocity, 0.5f);

            transform.LookAt(TargetLookAt);
        }
        else if (_ismoveCamera)
        {
            transform.position = Vector3.Lerp(transform.position, CameraPositions[0].transform.position, Time.deltaTime);
            transform.rotation = Quaternion.Lerp(transform.rotation, CameraPositions[0].transform.rotation, Time.deltaTime);
        }
        else {
            transform.LookAt(TargetLookAt);
        }
    }

    /// <summary>
    /// Moves the camera to CameraPositions[3], then re-parents two levels above the target.
    /// </summary>
    public void SetCameraToBack()
    {
        isfollow = false;
        transform.position = CameraPositions[3].transform.position;
        transform.parent = TargetLookAt.transform.parent.transform.parent;
        _ismoveCamera = false;
    }
}
