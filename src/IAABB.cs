// Project type (what QuadTree indexes: anything with an axis-aligned bounding box): written from src/'s calls.
public interface IAABB
{
    AABB aabb { get; }
}
