// Stand-in for DNN's UserRelationship: UserId's relationship to RelatedUserId.
namespace DotNetNuke.Entities.Users.Social
{
    public class UserRelationship
    {
        public int UserId { get; set; }

        public int RelatedUserId { get; set; }

        public RelationshipStatus Status { get; set; }
    }
}
