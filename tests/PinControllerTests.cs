/*
 * Checks PinController against the static, in-memory stores of the DotNetNuke classes it uses:
 * board setup, which pins AddPin keeps, and the order and filtering of the recent, own and
 * followed pin lists. xUnit makes a new instance, and so a new PinController, for each test. The
 * user, relationship, vocabulary and term stores are static, though, and last across all tests in
 * one run.
 */
namespace ZaldaVia.PinDNN.Board.Tests
{
    using System.Linq;
    using System.Threading;
    using DotNetNuke.Entities.Content.Taxonomy;
    using DotNetNuke.Entities.Users;
    using DotNetNuke.Entities.Users.Social;
    using Xunit;

    public class PinControllerTests
    {
        private PinController pinController = new PinController();

        [Fact]
        public void InitializeMakesTheGeneralBoardOnceAndFindsItAgain()
        {
            this.pinController.Initialize(0);
            // The second controller works on the same static stores, so it must find the
            // vocabulary and the General term rather than add them again. Exactly one "PinDNN
            // Boards" vocabulary afterwards shows this.
            var again = new PinController();
            again.Initialize(0);

            Assert.Equal("General", Assert.Single(this.pinController.Boards).Name);
            Assert.Equal(this.pinController.Boards[0].TermId, Assert.Single(again.Boards).TermId);
            Assert.Single(new VocabularyController().GetVocabularies(), v => v.Name == "PinDNN Boards");
        }

        [Fact]
        public void AddPinSkipsEmptyAddressesAndKeepsAnImageOnceInMyPinsNewestFirst()
        {
            // A pin with an empty address or an empty image must not be stored. "again" reuses
            // a.png under another address and must be left out too, so only two pins come back.
            this.pinController.AddPin(string.Empty, "a.png", "no url", 10, 1);
            this.pinController.AddPin("http://a", string.Empty, "no image", 10, 1);
            this.pinController.AddPin("http://a", "a.png", "first", 10, 1);
            // The pause gives "second" a later time than "first", so the newest-first order
            // between them is clear.
            Thread.Sleep(5);
            this.pinController.AddPin("http://b", "b.png", "second", 10, 1);
            this.pinController.AddPin("http://c", "a.png", "again", 10, 1);

            var pins = this.pinController.MyPins(0, 10, new UserInfo() { UserID = 1 });
            Assert.Equal(new[] { "second", "first" }, pins.Select(p => p.Description));
        }

        [Fact]
        public void RecentPinsAreNewestFirstAndCutAt100()
        {
            // Descriptions run from "0" to "100". Newest first, the cut at 100 drops only "0", so
            // "100" comes first and "1" last.
            for (int i = 0; i < 101; i++)
            {
                this.pinController.AddPin("http://a", i + ".png", i.ToString(), 11, 1);
            }

            var pins = this.pinController.RecentPins(0, 11).ToList();
            Assert.Equal(100, pins.Count);
            Assert.Equal("100", pins[0].Description);
            Assert.Equal("1", pins[99].Description);
        }

        [Fact]
        public void FollowedPinsAreThoseOfAcceptedRelatedUsersNewestFirst()
        {
            var users = new[] { "reader", "followed", "pending", "follower" }.Select(name => new UserInfo() { Username = name }).ToList();
            users.ForEach(UserController.CreateUser);
            // reader follows followed (accepted) and pending (still pending), and follower follows
            // reader. UserSocial lists all three for reader because it matches either side, yet
            // only the accepted one with reader as UserId may count. reader's own pins stay out as
            // well.
            RelationshipController.AddUserRelationship(new UserRelationship() { UserId = users[0].UserID, RelatedUserId = users[1].UserID, Status = RelationshipStatus.Accepted });
            RelationshipController.AddUserRelationship(new UserRelationship() { UserId = users[0].UserID, RelatedUserId = users[2].UserID, Status = RelationshipStatus.Pending });
            RelationshipController.AddUserRelationship(new UserRelationship() { UserId = users[3].UserID, RelatedUserId = users[0].UserID, Status = RelationshipStatus.Accepted });
            foreach (var user in users)
            {
                this.pinController.AddPin("http://a", "old.png", user.Username + " old", 12, user.UserID);
                Thread.Sleep(5);
                this.pinController.AddPin("http://a", "new.png", user.Username + " new", 12, user.UserID);
            }

            var pins = this.pinController.FollowedPins(0, 12, users[0]);
            Assert.Equal(new[] { "followed new", "followed old" }, pins.Select(p => p.Description));
            // Assert.Same can hold because UserController returns the stored UserInfo objects
            // themselves, not copies.
            Assert.All(pins, p => Assert.Same(users[1], p.User));
        }
    }
}
