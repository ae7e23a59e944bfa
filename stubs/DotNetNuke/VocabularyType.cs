// Stand-in for DNN's VocabularyType.
namespace DotNetNuke.Entities.Content.Taxonomy
{
    public enum VocabularyType
    {
        Simple,
        Hierarchy
    }
}
