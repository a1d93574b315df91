using UnityEngine;

/// <summary>
/// Linker holds the references to the network and Photon controllers so other classes can reach them.
/// </summary>
public class Linker : MonoSingleton<Linker>
{
    [SerializeField] private NetworkController _networkController;
    [SerializeField] private PhotonController _photonController;
   

    /// <summary>
    /// Assigned in Awake so others can reach both controllers through Instance. The fields are set
    /// in the Inspector and exposed only through read-only properties.
    /// </summary>
    private void Awake()
    {
        Instance = this;
    }

    public NetworkController NetworkController
    {
        get { return _networkController; }
    }

    public PhotonController PhotonController
    {
        get { return _photonController; }
    }
   
}
