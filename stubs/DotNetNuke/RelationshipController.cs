// Stand-in for DNN's RelationshipController: relationships between users, in memory.
namespace DotNetNuke.Entities.Users.Social
{
    using System.Collections.Generic;

    public class RelationshipController
    {
        internal static List<UserRelationship> Relationships = new List<UserRelationship>();

        public static void AddUserRelationship(UserRelationship relationship)
        {
            Relationships.Add(relationship);
        }
    }
}
