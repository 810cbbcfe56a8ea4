/*
 * Base for camera post effects: it builds one material from the shader field on the first read of
 * _Material and destroys that material with the component.
 */
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
public class PostEffectBase : MonoBehaviour
{
    public Shader shader;
    private Material _material;
    public Material _Material
    {
        get
        {
            // While the shader is missing or unsupported this stays null, and creation is tried
            // again on every read.
            if (_material == null)
            {
                _material = GenerateMaterial(shader);
            }
            return _material;
        }
    }
    protected Material GenerateMaterial(Shader shader)
    {
        if (shader == null)
        {
            return null;
        }
        if (!shader.isSupported)
        {
            return null;
        }
        Material m = new Material(shader);
        m.hideFlags = HideFlags.DontSave;
        if (m)
            return m;

        return null;
    }

    private void OnDestroy()
    {
        // The DontSave material is not freed with the scene, so it goes with this component.
        if (_material)
        {
            DestroyImmediate(_material);
        }
    }
}
