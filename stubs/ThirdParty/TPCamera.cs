// Stand-in for the third-person camera asset (TPCamera, TPCameraListData): holds what src/PersonController.cs sets.
using UnityEngine;

public class TPCameraListData : ScriptableObject { }

public class TPCamera : MonoBehaviour
{
    public delegate void CameraExtraMovementDelegate(TPCamera camera);

    public static TPCamera Instance { get; private set; }

    public Transform target;
    public TPCameraListData CameraStateList;
    // The last rotation input passed to SetRotation.
    public Vector2 lastRotation;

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
        lastRotation = rotation;
    }
}
