/// <summary>
/// An element that QuadTree can index: anything with an axis-aligned bounding box.
/// </summary>
public interface IAABB
{
    AABB aabb { get; }
}
