// Stand-in for DNN's UserController: users in memory, ids from 1 up.
namespace DotNetNuke.Entities.Users
{
    using System.Collections.Generic;
    using System.Linq;

    public class UserController
    {
        private static List<UserInfo> users = new List<UserInfo>();

        /// <summary>
        /// Ignores portalId, unlike DNN, which reads the user within that portal.
        /// </summary>
        public static UserInfo GetUserById(int portalId, int userId)
        {
            return users.SingleOrDefault(u => u.UserID == userId);
        }

        public static UserInfo GetUserByName(int portalId, string username)
        {
            return users.SingleOrDefault(u => u.Username == username);
        }

        public static void CreateUser(UserInfo user)
        {
            user.UserID = users.Count + 1;
            users.Add(user);
        }
    }
}
