/*
 * Draws a multi-ring outline around a UI graphic by adding one tinted, offset copy of its vertices
 * for each sample point on each ring. ModifiedShadow.ModifyMesh passes the vertex list to
 * ModifyVertices. Ring i lies at i/circleCount of effectDistance and has firstSample +
 * (i-1)*sampleIncrement samples. The property setters clamp their value and mark the graphic's
 * vertices dirty so the mesh is rebuilt with the new settings.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 圆形轮廓
/// </summary>
public class CircleOutline : ModifiedShadow
{
	[SerializeField]
	int m_circleCount = 2;

	[SerializeField]
	int m_firstSample = 4;

	[SerializeField]
	int m_sampleIncrement = 2;

	public int circleCount
	{
		get { return m_circleCount; }
		set
		{
			// Setting through here keeps at least one ring, which also keeps the division by
			// circleCount in ModifyVertices away from zero.
			m_circleCount = Mathf.Max(value, 1);
			if (graphic != null)
				graphic.SetVerticesDirty();
		}
	}

	public int firstSample
	{
		get { return m_firstSample; }
		set
		{
			m_firstSample = Mathf.Max(value, 2);
			if (graphic != null)
				graphic.SetVerticesDirty();
		}
	}

	public int sampleIncrement
	{
		get { return m_sampleIncrement; }
		set
		{
			m_sampleIncrement = Mathf.Max(value, 1);
			if (graphic != null)
				graphic.SetVerticesDirty();
		}
	}

	public override void ModifyVertices(List<UIVertex> verts)
	{
		if (!IsActive())
			return;

		// 注释：先创建会用到的顶点在添加效果
		int vertCount = verts.Count;  // 原本字符数
		// This is the sum of the arithmetic series of per-ring sample counts: firstSample 4,
		// increment 2 and 2 rings give (8 + 2) * 2 / 2 = 10, that is 4 + 6, so the capacity covers
		// the originals plus 10 copies.
		int sampleCount = (m_firstSample * 2 + m_sampleIncrement * (m_circleCount - 1)) * m_circleCount / 2;  // 总样本数
		int needCap = vertCount * (sampleCount + 1);
		if (verts.Capacity < needCap)
			verts.Capacity = needCap;

		int start = 0;
		int sample = m_firstSample;  // 当前圆圈采样数
		Vector2 distance = effectDistance / circleCount;  // 单个圆圈的偏移向量
		for (int i = 1; i <= m_circleCount; i++)
		{
			float circleX = distance.x * i, circleY = distance.y * i;
			// Odd rings start half a step in, so their samples sit between those of even rings;
			// ring 1 with 4 samples steps by π/2 starting at π/4.
			float circleRad = Mathf.PI * 2 / sample, sampleRad = (i % 2) * circleRad * 0.5f;  // 当前圆圈的单个采样偏移角度
			for (int j = 0; j < sample; j++)  // 对当前圆进行一次完整采样
			{
				// Each ApplyShadow call grows the list by vertCount, so the copied window moves
				// forward by vertCount for each sample.
				int nextEnd = start + vertCount;
				ApplyShadow(verts, effectColor, start, nextEnd, circleX * Mathf.Cos(sampleRad), circleY * Mathf.Sin(sampleRad));
				start = nextEnd;  // 下一个阴影顶点起点为上一波最后一个顶点
				sampleRad += circleRad;  // 采集点偏移
			}
			sample += m_sampleIncrement;  // 下一圈采样
		}
	}
}
