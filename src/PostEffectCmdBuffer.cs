/*
 * Camera post effect that, depending on effectType, draws one target object's renderers for an
 * outline, runs a grey composite over the target drawn in its own materials, or greys the whole
 * screen. OnEnable records a command buffer that draws the target's mesh renderers into a
 * downsampled render texture. OnRenderImage replays that buffer each frame and combines the result
 * with the camera image through passes of the base material. SetOutline swaps the target and mode
 * at runtime, and OnDisable frees the texture, the outline material and the buffer.
 */
using UnityEngine;
using UnityEngine.Rendering;

public class PostEffectCmdBuffer : PostEffectBase
{
    /// <summary>
    /// Written into _offsets for each pass-0 blit, on y for the first blit of each pair and on x
    /// for the second.
    /// </summary>
    public float samplerScale = 1;
    /// <summary>
    /// Right shift applied to the size: 1 halves each side, so 1080x1920 becomes 540x960, and 2
    /// quarters it.
    /// </summary>
    public int downSample = 1;
    /// <summary>
    /// Extra y-then-x rounds after the first pair, so iteration 1 gives four pass-0 blits in all.
    /// </summary>
    public int iteration = 1;

    public Color outLineColor = new Color(1, 1, 0);
    [Range(0, 10)]
    public float outLineStrength = 3;
    [Range(0, 5)]
    public float grayFactor = 1;
    public enum PostEffectType
    {
        ScrrenGray,
        OutLine,
        Grey,
    }

    public PostEffectType effectType = PostEffectType.OutLine;
    RenderTexture renderTexture;
    CommandBuffer commandBuffer;
    Material outlineMaterial;
    public Shader outlineShader;

    public GameObject targetObject;

    public bool isTest = false;

    public void SetOutline(GameObject obj, int type = 1)
    {
        targetObject = obj;
        // The int follows enum order: 0 ScrrenGray, 1 OutLine, 2 Grey, so the default of 1 selects
        // the outline.
        effectType = (PostEffectType)type;
        // Calling OnEnable directly records the buffer again for the new target and mode.
        OnEnable();
    }
    private void OnEnable()
    {
        if (grayMaterial == null)
        {
            grayMaterial = new Material(grayShader);
        }
        if (targetObject == null || outlineShader == null)
        {
            return;
        }
        if (outlineMaterial == null)
        {
            outlineMaterial = new Material(outlineShader);
        }
        MeshRenderer[] renderers = targetObject.GetComponentsInChildren<MeshRenderer>();
        if (renderTexture == null)
        {
            // Sized from the screen and downSample only when first allocated, and keeps that size
            // until OnDisable releases it.
            renderTexture = RenderTexture.GetTemporary(Screen.width >> downSample, Screen.height >> downSample);
        }
        // The buffer is only recorded here and runs each frame from OnRenderImage. Changing the
        // target means recording it again, after the old buffer is released.
        commandBuffer?.Release();
        commandBuffer = new CommandBuffer();
        commandBuffer.SetRenderTarget(renderTexture);
        commandBuffer.ClearRenderTarget(true, true, Color.black);
        foreach (var rende in renderers)
        {
            // In ScrrenGray mode neither branch matches, so the buffer only clears the texture.
            if (effectType == PostEffectType.OutLine)
                commandBuffer.DrawRenderer(rende, outlineMaterial);
            else if (effectType == PostEffectType.Grey)
            {
                // Draws submesh 0 with pass 0 of each renderer's own material.
                commandBuffer.DrawRenderer(rende, rende.material, 0, 0);
            }
        }
    }

    private void OnDisable()
    {
        if (renderTexture)
        {
            RenderTexture.ReleaseTemporary(renderTexture);
            renderTexture = null;
        }
        if (outlineMaterial)
        {
            DestroyImmediate(outlineMaterial);
            outlineMaterial = null;
        }
        if (commandBuffer != null)
        {
            commandBuffer.Release();
            commandBuffer = null;
        }
    }
    private void Update()
    {
        if (isTest)
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit = new RaycastHit();
            if (Physics.Raycast(ray, out hit))
            {
                // Runs on every frame in which the mouse ray hits a collider, and records the
                // buffer again each time.
                SetOutline(hit.collider.gameObject, (int)effectType);
            }
        }
    }
    void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        // The grey path also needs outlineMaterial. If anything is missing, or whole-screen grey
        // is asked for, the frame falls through to a plain copy or whole-screen grey.
        if (effectType != PostEffectType.ScrrenGray && targetObject != null && _Material && renderTexture && outlineMaterial && commandBuffer != null)
        {
            if (effectType == PostEffectType.OutLine)
            {
                outlineMaterial.SetColor("_OutlineCol", outLineColor);
                // Fills renderTexture by drawing the target with outlineMaterial, after its
                // _OutlineCol has been set.
                Graphics.ExecuteCommandBuffer(commandBuffer);

                RenderTexture RT1 = RenderTexture.GetTemporary(source.width >> downSample, source.height >> downSample);
                RenderTexture RT2 = RenderTexture.GetTemporary(source.width >> downSample, source.height >> downSample);
                _Material.SetVector("_offsets", new Vector4(0, samplerScale, 0, 0));
                // Pass 0 runs once with a y offset and once with an x offset, switching between
                // RT1 and RT2 so the latest result always lands in RT2.
                Graphics.Blit(renderTexture, RT1, _Material, 0);

                _Material.SetVector("_offsets", new Vector4(samplerScale, 0, 0, 0));
                Graphics.Blit(RT1, RT2, _Material, 0);

                for (int i = 0; i < iteration; i++)
                {
                    _Material.SetVector("_offsets", new Vector4(0, samplerScale, 0, 0));
                    Graphics.Blit(RT2, RT1, _Material, 0);

                    _Material.SetVector("_offsets", new Vector4(samplerScale, 0, 0, 0));
                    Graphics.Blit(RT1, RT2, _Material, 0);
                }

                _Material.SetTexture("_BlurTex", RT2);
                // Pass 1 reads the unblurred renderTexture with RT2 bound as _BlurTex into RT1,
                // which pass 2 then combines with the camera image at outLineStrength.
                Graphics.Blit(renderTexture, RT1, _Material, 1);

                _Material.SetTexture("_BlurTex", RT1);
                _Material.SetFloat("_OutlineStrength", outLineStrength);
                Graphics.Blit(source, destination, _Material, 2);

                // Both temporaries are taken and released within the same frame.
                RenderTexture.ReleaseTemporary(RT1);
                RenderTexture.ReleaseTemporary(RT2);
            }
            else if (effectType == PostEffectType.Grey)
            {
                Graphics.ExecuteCommandBuffer(commandBuffer);
                // Destination is written three times here; the pass-4 blit comes last, using RT
                // from pass 3 with renderTexture bound as _BlurTex.
                Graphics.Blit(renderTexture, destination);

                RenderTexture RT = RenderTexture.GetTemporary(source.width, source.height);
                _Material.SetTexture("_BlurTex", source);

                Graphics.Blit(renderTexture, RT, _Material, 3);
                Graphics.Blit(RT, destination);

                _Material.SetTexture("_BlurTex", renderTexture);
                _Material.SetFloat("_GrayFactor", grayFactor);
                Graphics.Blit(RT, destination, _Material, 4);
                RenderTexture.ReleaseTemporary(RT);
            }
        }
        else 
        {
            if (effectType == PostEffectType.ScrrenGray)
            {
                grayMaterial.SetFloat("_GrayFactor", grayFactor);
                Graphics.Blit(source, destination, grayMaterial);
            }else
            Graphics.Blit(source, destination);
        }
        
    }

    Material grayMaterial;
    public Shader grayShader;
}
