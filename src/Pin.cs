/*
 * One pinned image: page address, image address, description and the UTC time it was added.
 */
namespace ZaldaVia.PinDNN.Board
{
    using System;

    public class Pin
    {
        public string Url { get; set; }
        public string ImageUrl { get; set; }
        public string Description { get; set; }
        public DateTime DateAdded { get; set; }
    }
}
