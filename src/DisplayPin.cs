/*
 * Carries a pin's address, image, description and date, together with the resolved user who added
 * it, for rendering.
 */
namespace ZaldaVia.PinDNN.Board
{
    using System;
    using DotNetNuke.Entities.Users;

    public class DisplayPin
    {
        public string Url { get; set; }
        public string ImageUrl { get; set; }
        public string Description { get; set; }
        public DateTime DateAdded { get; set; }
        public UserInfo User { get; set; }
    }
}
