/// <summary>
/// An axis-aligned rectangle given by its x and y extents, with its midpoint cached in xCenter and
/// yCenter; QTDemo builds its quad tree bounds and element tests from it. The fields are public and
/// can be changed, so a caller who writes an extent directly must keep the centre in step. Both Set
/// overloads and the constructor do this.
/// </summary>
public struct AABB
{
    public float xMin;
    public float xMax;
    public float yMin;
    public float yMax;
    public float xCenter;
    public float yCenter;

    public AABB(float xMin, float xMax, float yMin, float yMax)
    {
        this.xMin = xMin;
        this.xMax = xMax;
        this.yMin = yMin;
        this.yMax = yMax;
        this.xCenter = xMin + (xMax - xMin) * 0.5f;
        this.yCenter = yMin + (yMax - yMin) * 0.5f;
    }

    /// <summary>
    /// 是否包含
    /// </summary>
    /// <param name="aabb"></param>
    /// <returns></returns>
    public bool Contains(AABB aabb)
    {
        // Strict comparisons: a box that shares an edge with this one is not contained, so two
        // equal boxes do not contain each other.
        if (aabb.xMin> xMin && aabb.xMax<xMax && aabb.yMin >yMin && aabb.yMax < yMax)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 相交
    /// </summary>
    /// <param name="aabb"></param>
    /// <returns></returns>
    public bool Intersect(AABB aabb)
    {
        // Boxes that only touch count as intersecting, because equal values pass every test; for
        // example, an xMax of 5 against another box's xMin of 5.
        if (aabb.xMin > xMax ||
            aabb.xMax < xMin||
            aabb.yMin > yMax ||
            aabb.yMax < yMin)
            return false;
        return true;
    }

    /// <summary>
    /// Builds a square of half-width r around (x, y); for example, x 3, y 4 and r 1 give x from 2
    /// to 4 and y from 3 to 5.
    /// </summary>
    public void Set(float x, float y, float r)
    {
        this.xMin = x - r;
        this.xMax = x + r;
        this.yMin = y - r;
        this.yMax = y + r;
        this.xCenter = x;
        this.yCenter = y;
    }

    public void Set(float xMin, float xMax, float yMin, float yMax)
    {
        this.xMin = xMin;
        this.xMax = xMax;
        this.yMin = yMin;
        this.yMax = yMax;
        this.xCenter = xMin + (xMax - xMin) * 0.5f;
        this.yCenter = yMin + (yMax - yMin) * 0.5f;
    }
}
