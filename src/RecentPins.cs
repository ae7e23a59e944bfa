/*
 * Stored per-module list of recent pins, kept newest first; the constructor starts it with an
 * empty list.
 */
namespace ZaldaVia.PinDNN.Board
{
    using System.Collections.Generic;
    using DreamSongs.MongoRepository;

    public class RecentPins : Entity
    {
        public int ModuleId { get; set; }
        public List<RecentPin> Pins { get; set; }

        public RecentPins()
        {
            this.Pins = new List<RecentPin>();
        }
    }
}
