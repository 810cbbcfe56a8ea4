// Project type (model event ids): written from src/'s calls.
namespace model
{
    public static class ModelEventID
    {
        public const int OnMainBodyAttached = 1001;
    }
}
