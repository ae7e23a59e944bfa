// Stand-in for DNN's ScopeTypeController: the two scope types a site starts with.
namespace DotNetNuke.Entities.Content.Taxonomy
{
    using System.Collections.Generic;

    public class ScopeTypeController
    {
        public IEnumerable<ScopeTypeInfo> GetScopeTypes()
        {
            yield return new ScopeTypeInfo() { ScopeTypeId = 1, ScopeType = "Application" };
            yield return new ScopeTypeInfo() { ScopeTypeId = 2, ScopeType = "Portal" };
        }
    }
}
