/*
 * Draws an eight-direction outline through ModifiedShadow's vertex hook. For each neighbouring
 * offset of effectDistance, combining -1, 0 and 1 on each axis and skipping (0,0), it adds one
 * tinted copy of the original vertices.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UPairList = System.Collections.Generic.List<UnityEngine.UIVertex>;


public class Outline8 : ModifiedShadow
{
    public override void ModifyVertices(UPairList verts)
    {
        if (!IsActive())
            return;

        int needCap = verts.Count * 9;  // 阴影会重复自己并偏移8个位置，所以原有vert占总量的1/9，最后乘以9
        // 最后预先分配整体内存，大幅度优化性能
        if (verts.Capacity < needCap)
            verts.Capacity = needCap;

        int start = 0, end = verts.Count;
        for (int x = -1; x <= 1; x++)
        {
            for (int y = -1; y <= 1; y++)
            {
                if (x == 0 && y == 0)
                    continue;

                // end stays the original count n, so the passes copy the windows 0 to n, n to 2n,
                // and onward for eight passes.
                int nextEnd = end + start;
                ApplyShadow(verts, effectColor, start, nextEnd, effectDistance.x * x, effectDistance.y * y);
                start = nextEnd;
            }
        }
    }
}
