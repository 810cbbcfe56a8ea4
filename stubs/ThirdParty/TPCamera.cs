// Stand-in for the third-person camera asset (TPCamera, TPCameraListData): holds the target and state list src/PersonController.cs sets; it does not move the camera.
using UnityEngine;

public class TPCameraListData : ScriptableObject { }

public class TPCamera : MonoBehaviour
{
    public delegate void CameraExtraMovementDelegate(TPCamera camera);

    public static TPCamera Instance { get; private set; }

    public Transform target;
    public TPCameraListData CameraStateList;

    private void Awake()
    {
        Instance = this;
    }

    private void OnDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
        }
    }

    public void SetRotation(Vector2 rotation)
    {
    }
}
