/*
 * Keeps pins in two stored collections. One holds a record per module and user with that user's
 * pins; the other holds a record per module with the latest pins across all users, newest first.
 * AddPin writes to both. MyPins and FollowedPins read the per-user records and RecentPins reads
 * the per-module one, each mapping stored pins to DisplayPin with the pin's user attached.
 * Initialize fills Boards with the terms of a portal-scoped vocabulary, creating the vocabulary
 * when absent.
 */
namespace ZaldaVia.PinDNN.Board
{
    using System;
    using System.Collections.Generic;
    using DotNetNuke.Entities.Content.Taxonomy;

    using System.Linq;
    using DotNetNuke.Entities.Users.Social;
    using DotNetNuke.Entities.Users;
    using DotNetNuke.Common;

    public class PinController
    {
        /// <summary>
        /// The repositories are static, so every controller instance in the application shares
        /// them.
        /// </summary>
        private static DreamSongs.MongoRepository.MongoRepository<UserPins> userPinsRepository = new DreamSongs.MongoRepository.MongoRepository<UserPins>();
        private static DreamSongs.MongoRepository.MongoRepository<RecentPins> recentPinsRepository = new DreamSongs.MongoRepository.MongoRepository<RecentPins>();
        private static string DATA_FILE_FOLDER = "~/DesktopModules/ZaldaVia/ZaldaVia.PinDNN.Board/Data/";
        private static string IMAGE_FILE_FOLDER = DATA_FILE_FOLDER + "images/";
        private static string DATA_FILE = "pins.config";

        public List<Pin> Pins { get; set; }
        public List<Term> Boards { get; set; }

        public void Initialize(int portalId)
        {
            var vc = new VocabularyController();
            // Looks up the board vocabulary by name for this portal; SingleOrDefault throws if
            // more than one vocabulary matches.
            var vocabulary = (from v in vc.GetVocabularies() where v.Name == Globals.BOARD_VOCABULARY_NAME && v.ScopeType.ScopeType == "Portal" && v.ScopeId == portalId select v).SingleOrDefault();
            if (vocabulary == null)
            {
                vocabulary = new Vocabulary();
                vocabulary.Name = Globals.BOARD_VOCABULARY_NAME;
                var scopeTypes = new ScopeTypeController();
                var scopeType = (from s in scopeTypes.GetScopeTypes() where s.ScopeType == "Portal" select s).SingleOrDefault();
                // When no Portal scope type exists, the vocabulary is added without a scope.
                if (scopeType != null)
                {
                    vocabulary.ScopeTypeId = scopeType.ScopeTypeId;
                    vocabulary.ScopeId = portalId;
                }

                vocabulary.Type = VocabularyType.Simple;
                vc.AddVocabulary(vocabulary);
                vc.UpdateVocabulary(vocabulary);
                // The vocabulary is read back through the same lookup, so later steps work with
                // the stored record and its id.
                vocabulary = (from v in vc.GetVocabularies() where v.Name == Globals.BOARD_VOCABULARY_NAME && v.ScopeType.ScopeType == "Portal" && v.ScopeId == portalId select v).SingleOrDefault();
            }

            // A vocabulary with no terms gets the default General term, and is then read back
            // again before its terms become Boards.
            if (vocabulary.Terms.Count == 0)
            {
                var termController = new TermController();
                var generalTerm = new Term(Globals.BOARD_DEFAULT_TERM_NAME, "", vocabulary.VocabularyId);
                termController.AddTerm(generalTerm);
                vocabulary.Terms.Add(generalTerm);
                vocabulary = (from v in vc.GetVocabularies() where v.Name == Globals.BOARD_VOCABULARY_NAME && v.ScopeType.ScopeType == "Portal" && v.ScopeId == portalId select v).SingleOrDefault();
            }

            this.Boards = vocabulary.Terms;
        }

        public void AddPin(string url, string imageUrl, string description, int moduleId, int userId)
        {
            // A pin needs both a page address and an image address; otherwise nothing is stored.
            if (string.IsNullOrEmpty(url) || string.IsNullOrEmpty(imageUrl))
            {
                return;
            }

            var userPins = userPinsRepository.GetSingle(p => p.ModuleId == moduleId && p.UserId == userId);
            var newPin = new Pin()
            {
                Url = url,
                Description = description,
                ImageUrl = imageUrl,
                DateAdded = System.DateTime.UtcNow
            };

            if (userPins == null)
            {
                userPinsRepository.Add(
                    new UserPins()
                    {
                        UserId = userId,
                        ModuleId = moduleId,
                        Pins = new List<Pin>() { newPin }
                    });
            }
            else
            {
                // A pin whose image address the user already has is not added again, but the
                // record is still written back. The recent list below gets the pin either way.
                var pin = userPins.Pins.SingleOrDefault(p => p.ImageUrl == imageUrl);
                if (pin == null)
                {
                    userPins.Pins.Add(newPin);
                }

                userPinsRepository.Update(userPins);
            }

            var recentPins = recentPinsRepository.GetSingle(p => p.ModuleId == moduleId);
            var newRecentPin = new RecentPin()
            {
                Url = url,
                Description = description,
                ImageUrl = imageUrl,
                DateAdded = System.DateTime.UtcNow,
                UserId = userId
            };

            if (recentPins == null)
            {
                recentPinsRepository.Add(
                    new RecentPins()
                    {
                        ModuleId = moduleId,
                        Pins = new List<RecentPin>() { newRecentPin }
                    });
            }
            else
            {
                // Inserting at the front keeps the list newest first. The cap then keeps 100
                // entries: 100 stored plus one new gives 101, and RemoveRange(100, 1) drops the
                // oldest.
                recentPins.Pins.Insert(0, newRecentPin);
                if (recentPins.Pins.Count > 100)
                {
                    recentPins.Pins.RemoveRange(100, recentPins.Pins.Count - 100);
                }

                recentPinsRepository.Update(recentPins);
            }
        }

        private DisplayPin GetDisplayPin(Pin pin, UserInfo pinUser)
        {
            // A null pin gives null rather than an empty display pin.
            if (pin == null)
            {
                return null;
            }

            return new DisplayPin()
            {
                DateAdded = pin.DateAdded,
                Description = pin.Description,
                ImageUrl = pin.ImageUrl,
                Url = pin.Url,
                User = pinUser
            };
        }

        public IEnumerable<DisplayPin> FollowedPins(int portalId, int moduleId, UserInfo userInfo)
        {
            var relationships = userInfo.Social.UserRelationships;
            var displayPinsCollection = new List<DisplayPin>();
            // Pins come only from accepted relationships whose related user is someone other than
            // the current user, each taken from that user's record for this module.
            foreach (var relationship in relationships)
            {
                if (relationship.RelatedUserId != userInfo.UserID 
                    && relationship.Status == RelationshipStatus.Accepted)
                {
                    // Each relationship runs its own lookup; SingleOrDefault throws if two records
                    // share this module and user.
                    var pins = userPinsRepository.All().SingleOrDefault(u => u.ModuleId == moduleId && relationship.RelatedUserId == u.UserId);
                    if (pins != null)
                    {
                        var pinUser = UserController.GetUserById(portalId, pins.UserId);
                        if (pins != null && pins.Pins != null)
                        {
                            foreach (var pin in pins.Pins)
                            {
                                displayPinsCollection.Add(this.GetDisplayPin(pin, pinUser));
                            }
                        }
                    }
                }
            }

            // Pins from all followed users are merged, sorted newest first by DateAdded and cut to
            // 100.
            return displayPinsCollection.OrderByDescending(p => p.DateAdded).Take(100);
        }

        public IEnumerable<DisplayPin> MyPins(int portalId, int moduleId, UserInfo userInfo)
        {
            var displayPinsCollection = new List<DisplayPin>();
            var pins = userPinsRepository.All().SingleOrDefault(u => u.ModuleId == moduleId && userInfo.UserID == u.UserId);
            if (pins != null && pins.Pins != null)
            {
                foreach (var pin in pins.Pins)
                {
                    displayPinsCollection.Add(this.GetDisplayPin(pin, userInfo));
                }
            }

            // The user's own pins come back newest first, at most 100 of them.
            return displayPinsCollection.OrderByDescending(p => p.DateAdded).Take(100);
        }

        public IEnumerable<DisplayPin> RecentPins(int portalId, int moduleId)
        {
            var displayPinsCollection = new List<DisplayPin>();
            var recentPins = recentPinsRepository.All().SingleOrDefault(u => u.ModuleId == moduleId);
            if (recentPins != null && recentPins.Pins != null)
            {
                foreach (var pin in recentPins.Pins)
                {
                    // Each pin's user is looked up in the portal by the UserId stored with the
                    // pin.
                    var pinUser = UserController.GetUserById(portalId, pin.UserId);
                    displayPinsCollection.Add(this.GetDisplayPin(pin, pinUser));
                }
            }

            // There is no sorting here, because AddPin already stores this list newest first and
            // capped at 100.
            return displayPinsCollection;
        }
    }
}
