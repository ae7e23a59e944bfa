// Stand-in for DNN's RelationshipStatus.
namespace DotNetNuke.Entities.Users.Social
{
    public enum RelationshipStatus
    {
        Pending,
        Accepted
    }
}
