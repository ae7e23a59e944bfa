// Stand-in for DNN's Vocabulary: its scope type and terms are read from the stand-in's stores.
namespace DotNetNuke.Entities.Content.Taxonomy
{
    using System.Collections.Generic;
    using System.Linq;

    public class Vocabulary
    {
        public int VocabularyId { get; set; }

        public string Name { get; set; }

        public int ScopeTypeId { get; set; }

        public int ScopeId { get; set; }

        public VocabularyType Type { get; set; }

        public ScopeTypeInfo ScopeType
        {
            get { return new ScopeTypeController().GetScopeTypes().SingleOrDefault(s => s.ScopeTypeId == this.ScopeTypeId); }
        }

        public List<Term> Terms
        {
            get { return TermController.Terms.Where(t => t.VocabularyId == this.VocabularyId).ToList(); }
        }
    }
}
