// Stand-in for MongoRepository's Entity: what the module's stored classes derive from.
namespace DreamSongs.MongoRepository
{
    public class Entity
    {
        public string Id { get; set; }
    }
}
