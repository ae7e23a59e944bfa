// Stand-in for DNN's TermController: terms in memory, ids from 1 up.
namespace DotNetNuke.Entities.Content.Taxonomy
{
    using System.Collections.Generic;

    public class TermController
    {
        internal static List<Term> Terms = new List<Term>();

        public void AddTerm(Term term)
        {
            term.TermId = Terms.Count + 1;
            Terms.Add(term);
        }
    }
}
