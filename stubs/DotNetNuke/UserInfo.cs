// Stand-in for DNN's UserInfo: a user of the portal.
namespace DotNetNuke.Entities.Users
{
    using DotNetNuke.Entities.Users.Social;

    public class UserInfo
    {
        public int UserID { get; set; }

        public string Username { get; set; }

        public UserSocial Social
        {
            get { return new UserSocial(this); }
        }
    }
}
