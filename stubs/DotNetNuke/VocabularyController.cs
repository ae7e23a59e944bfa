// Stand-in for DNN's VocabularyController: vocabularies in memory, ids from 1 up.
namespace DotNetNuke.Entities.Content.Taxonomy
{
    using System.Collections.Generic;
    using System.Linq;

    public class VocabularyController
    {
        private static List<Vocabulary> vocabularies = new List<Vocabulary>();

        public IEnumerable<Vocabulary> GetVocabularies()
        {
            return vocabularies.ToList();
        }

        public void AddVocabulary(Vocabulary vocabulary)
        {
            vocabulary.VocabularyId = vocabularies.Count + 1;
            vocabularies.Add(vocabulary);
        }

        public void UpdateVocabulary(Vocabulary vocabulary)
        {
            vocabularies[vocabularies.FindIndex(v => v.VocabularyId == vocabulary.VocabularyId)] = vocabulary;
        }
    }
}
