// What QuadTree indexes: anything with an axis-aligned bounding box.
public interface IAABB
{
    AABB aabb { get; }
}
