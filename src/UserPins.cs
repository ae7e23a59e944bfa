/*
 * Stored record holding one user's pins within one module; the constructor gives it an empty pin
 * list to start.
 */
namespace ZaldaVia.PinDNN.Board
{
    using System.Collections.Generic;
    using DreamSongs.MongoRepository;

    public class UserPins : Entity
    {
        public int ModuleId { get; set; }
        public int UserId { get; set; }
        public List<Pin> Pins { get; set; }

        public UserPins()
        {
            this.Pins = new List<Pin>();
        }
    }
}
