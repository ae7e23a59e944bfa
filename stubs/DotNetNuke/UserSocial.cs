// Stand-in for DNN's UserSocial: a user's relationships, those where the user stands on either side.
namespace DotNetNuke.Entities.Users.Social
{
    using System.Collections.Generic;
    using System.Linq;

    public class UserSocial
    {
        private UserInfo user;

        public UserSocial(UserInfo user)
        {
            this.user = user;
        }

        public IList<UserRelationship> UserRelationships
        {
            get { return RelationshipController.Relationships.Where(r => r.UserId == this.user.UserID || r.RelatedUserId == this.user.UserID).ToList(); }
        }
    }
}
