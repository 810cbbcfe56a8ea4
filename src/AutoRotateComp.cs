/*
 * Spins the object about its local up axis at speed degrees per second, scaled by frame time.
 */
using UnityEngine;
/// <summary>
/// 自动旋转组件
/// </summary>
public class AutoRotateComp : MonoBehaviour
{
    public float speed = 360f;

    private void Update()
    {
        transform.Rotate(Vector3.up, Time.deltaTime * speed);
    }
}
