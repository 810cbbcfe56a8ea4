/*
 * Setting range writes it to the _LightRange float of the shared material on each MeshRenderer
 * found under this object; writing _range directly, as the Inspector does, skips that update.
 */
using UnityEngine;
/// <summary>
/// 基地昼夜组件
/// </summary>
public class CampDayNightComp : MonoBehaviour
{
    [Range(0, 1)]
    [SerializeField]private float _range;
    public float range
    {
        get { return _range; }
        set { _range = value;Change(); }
    }

    private void Change()
    {
        var renders = transform.GetComponentsInChildren<MeshRenderer>();
        foreach (var child in renders)
        {
            child.sharedMaterial.SetFloat("_LightRange",range);
        }
    }
}
