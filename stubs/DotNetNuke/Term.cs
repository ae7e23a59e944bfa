// Stand-in for DNN's Term: one term of a vocabulary.
namespace DotNetNuke.Entities.Content.Taxonomy
{
    public class Term
    {
        public Term()
        {
        }

        public Term(string name, string description, int vocabularyId)
        {
            this.Name = name;
            this.Description = description;
            this.VocabularyId = vocabularyId;
        }

        public int TermId { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public int VocabularyId { get; set; }
    }
}
