/*
 * Eases this object's position and rotation toward a chosen CameraPositions entry; ChangePosition
 * sets the target and starts a two-second window that Update spends lerping.
 */
using UnityEngine;
public class MenuCameraPositions : MonoSingleton<MenuCameraPositions>
{
    public Transform[] CameraPositions;
    public int _newpos;
    public bool _ismoveCamera;
    private float _timer;
    // Use this for initialization
    void Start()
    {
       
    }
    void Awake()
    {
        Instance = this;
    }
    // Update is called once per frame
    void Update()
    {
        if (_ismoveCamera)
        {
            // Each frame closes deltaTime*2 of the remaining gap, about 3.3% at 60 fps, so roughly
            // 2% of the original gap is left when the timer runs out.
            transform.position = Vector3.Lerp(transform.position, CameraPositions[_newpos].position, Time.deltaTime * 2);
            transform.rotation = Quaternion.Lerp(transform.rotation, CameraPositions[_newpos].rotation, Time.deltaTime * 2);
            if ((_timer -= Time.deltaTime) <= 0)
            {
                _ismoveCamera = false;

            }
        }
    }

    public void ChangePosition(int pos)
    {
        _newpos = pos;
        _timer = 2f;
        _ismoveCamera = true;
    }

}
