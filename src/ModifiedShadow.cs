/*
 * Turns Shadow's mesh hook into a vertex-list hook: ModifyMesh copies the triangle vertex stream
 * into a pooled list, lets a subclass rewrite it in ModifyVertices, then rebuilds the mesh from
 * that list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ModifiedShadow : Shadow
{
    public override void ModifyMesh(VertexHelper vh)
    {
        if (!this.IsActive())
        {
            return;
        }

        var verts = ListPool<UIVertex>.Get();
        vh.GetUIVertexStream(verts);
        ModifyVertices(verts);

        // Clearing first keeps the old geometry from staying alongside the rewritten stream.
        vh.Clear();
        vh.AddUIVertexTriangleStream(verts);
        // The list goes back to the pool, so ModifyVertices must not keep a reference to it.
        ListPool<UIVertex>.Release(verts);
    }

    public virtual void ModifyVertices(List<UIVertex> verts) { }
}
