// Stand-in for DNN's scope type of a vocabulary.
namespace DotNetNuke.Entities.Content.Taxonomy
{
    public class ScopeTypeInfo
    {
        public int ScopeTypeId { get; set; }

        public string ScopeType { get; set; }
    }
}
